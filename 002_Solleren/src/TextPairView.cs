/*
 * Wraps two SpriteText fields as a left and right text pair. Their text is set through properties
 * or SetParams, and character size changes are passed to either side.
 */
using UnityEngine;

public class TextPairView : MonoBehaviour 
{
	[SerializeField] private SpriteText leftText;
	[SerializeField] private SpriteText rightText;
	
	public TextPairView()
	{}
	
	public string LeftText {
		get { return leftText.Text; }
		set { leftText.Text = value; }
	}
	
	public string RightText {
		get { return rightText.Text; }
		set { rightText.Text = value; }
	}
	
	/// <summary>
	/// Sets both sides in one call, with the same effect as assigning LeftText and RightText.
	/// </summary>
	public void SetParams(string leftText, string rightText)
	{
		this.leftText.Text = leftText;
		this.rightText.Text = rightText;
	}

	public void SetCharacterSizeRightText(float charSize){
		rightText.SetCharacterSize(charSize);
	}

	public void SetCharacterSizeLeftText(float charSize){
		leftText.SetCharacterSize(charSize);
	}
}
