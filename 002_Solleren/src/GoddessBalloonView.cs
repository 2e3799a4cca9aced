using UnityEngine;

/// <summary>
/// 女神の吹き出し: the goddess with a balloon telling the tutorial text (TutorialView sizes the
/// balloon).
/// </summary>
public class GoddessBalloonView : MonoBehaviour
{
	[SerializeField]
	private SpriteText balloonText = null;

	public void SetTutorial(string text)
	{
		this.balloonText.Text = "[#24162A]" + text;
	}
}
