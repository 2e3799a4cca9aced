/*
 * Displays a time string beside an icon whose UVs are set to the common time icon once, in Start.
 */
using UnityEngine;

public class TimeSpanView : MonoBehaviour 
{
	[SerializeField] private SpriteText timeText;
	[SerializeField] private SimpleSprite timeIcon;
	
	public TimeSpanView()
	{}
	
	// Use this for initialization
	void Start () 
	{
		timeIcon.SetUVs(Solleren.TSS.Constant.CommonIconUVs.Time);
	}
	
	public void SetData(string time)
	{
		timeText.Text = time;
	}
}
