/*
 * Shows one card's ability: its name, a rank icon, an optional rank caption and an optional
 * comment. SetData first clears every child SpriteText and hides the icon, then looks up the
 * ability master by the card's AbilityId and fills the fields in.
 */
using UnityEngine;
using Solleren.TSS.UICommon;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.Constant;

/// <summary>
/// アビリティ詳細表示
/// </summary>
/// <remarks>
/// カード詳細のアビリティアイコンを押下した際に表示される
/// カード詳細から呼び出し
/// </remarks>
public class AbilityDetail : MonoBehaviour {

	[SerializeField]
	private SpriteText abilityName;

	[SerializeField]
	private SimpleSprite abilityRankSprite;

	[SerializeField]
	private SpriteText abilityRankText;

	[SerializeField]
	private SpriteText comment;

	/// <summary>
	/// アビリティ詳細の表示情報生成
	/// </summary>
	/// <param name="pair">対象カード情報</param>
	public void SetData(CardMasterPair pair)
	{
		// The view is cleared before the lookup, so if the card has no ability master, no text
		// from a previous card is left on screen.
		this.Clear();

		var abilityMaster = GameModel.Current.Master.GetAbilityMaster(pair.Card.AbilityId);
		if (abilityMaster == null) {
			return;
		}
		// Two ranks share one icon. For example, ranks 1 and 2 give index 0, rank 3 gives (3-1)/2
		// = 1 and rank 5 gives 2.
		var rankIconIndex = (abilityMaster.AbilityRank - 1) / 2;

		abilityRankSprite.SetUVs(Constants.AbilityRankIconUVs[rankIconIndex]);
		Utility.SetActiveSelf(abilityRankSprite.gameObject, true);

		abilityName.Text = abilityMaster.AbilityName;
		// The rank caption and the comment are optional in the prefab, so both are null-checked,
		// while abilityName and abilityRankSprite are used unchecked.
		if (abilityRankText != null) {
			abilityRankText.Text = string.Format(TermDefinition.Instance.AbilityRank,abilityMaster.AbilityRank);
		}
		if(comment != null){
			comment.Text = abilityMaster.AbilityComment;
		}
	}

	/// <summary>
	/// 表示情報の削除
	/// </summary>
	private void Clear()
	{
		foreach (var text in this.GetComponentsInChildren<SpriteText>()) {
			text.Text = string.Empty;
		}

		if (abilityRankSprite != null) {
			Utility.SetActiveSelf(abilityRankSprite.gameObject, false);
		}
	}
}
