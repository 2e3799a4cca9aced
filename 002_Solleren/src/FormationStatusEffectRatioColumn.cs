/*
 * Sets the four texts of one formation effect row: the parameter name, then the front, middle and
 * rear values.
 */
using UnityEngine;

public class FormationStatusEffectRatioColumn : MonoBehaviour {
	
	[SerializeField] SpriteText					parameterName;
	[SerializeField] SpriteText					advancedGuardRatioText;
	[SerializeField] SpriteText					middleGuardRatioText;
	[SerializeField] SpriteText					rearGuardRatioText;
	
	public void SetData(string parameterName, string advancedGuardText, string middleGuardText, string rearGuardText)
	{
		this.parameterName.Text          = parameterName;
		this.advancedGuardRatioText.Text = advancedGuardText;
		this.middleGuardRatioText.Text   = middleGuardText;
		this.rearGuardRatioText.Text     = rearGuardText;
	}
	
}
