/*
 * Fills a titled column by setting its title label and passing the two texts to its text-pair
 * view.
 */
using UnityEngine;

public class CardSkillAddCandidateColumn : MonoBehaviour
{
	[SerializeField]
	private SpriteText title;
	[SerializeField]
	private TextPairView textPairView;

	public void SetParams(string title, string leftText, string rightText)
	{
		this.title.Text = title;
		this.textPairView.SetParams(leftText, rightText);
	}
}
