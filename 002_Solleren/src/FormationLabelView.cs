/*
 * Shows one formation position as a term label on a background tinted with that position's color.
 */
using UnityEngine;
using Solleren.TSS.Models;

/// <summary>
/// 陣形表示
/// </summary>
public class FormationLabelView : MonoBehaviour 
{ 
	#region SerializeField
	[SerializeField]
	private SpriteText formationLabel;	// 陣形ラベル
	[SerializeField]
	private SimpleSprite background;    // 陣形カラー変更用のSprite

	/// <summary>
	/// Grey unless set in the inspector; each color goes with one position type.
	/// </summary>
	[SerializeField]
	private Color  AdvancedColor	= Color.grey;		// 先鋒の色
	[SerializeField]
	private Color  MiddleColor		= Color.grey;		// 中堅の色
	[SerializeField]
	private Color		 RearColor		= Color.grey;		// 大将の色
	#endregion

	#region Public Method
	/// <summary>
	/// 陣形のセッティング
	/// </summary>
	/// <param name="type">陣形の種類</param>
	public void SetParams(DuelModel.FormationPositionType type)
	{
		// Each of the three position types sets both the text and the color; any other value
		// leaves the label and background as they were.
		switch(type)
		{
			case DuelModel.FormationPositionType.AdvancedGuard:
				formationLabel.Text = TermDefinition.Instance.AdvancedGuard;
				background.SetColor(AdvancedColor);
				break;
			case DuelModel.FormationPositionType.MiddleGuard:
				formationLabel.Text = TermDefinition.Instance.MiddleGuard;
				background.SetColor(MiddleColor);
				break;
			case DuelModel.FormationPositionType.RearGuard:
				formationLabel.Text = TermDefinition.Instance.RearGuard;
				background.SetColor(RearColor);
				break;
		}
	}
	#endregion
}
