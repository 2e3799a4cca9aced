/*
 * Answers collaboration questions from the collaboration id in the login info: whether a
 * collaboration is active, whether a bonus list applies, and the total bonus percent for a set of
 * cards. GetCollboBonusPercent looks up each card in the card set. It counts a card only when
 * IsCollaboCardNow finds that the card master's collaboration id matches the current one, and then
 * adds every bonus entry whose rarity equals the card's.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System.Collections.Generic;

/// <summary>
/// モデル-コラボレーションモデル
/// </summary>
public class CollaboModel : ModelBase
{
    public CollaboModel(GameModel game) : base(game)
    {
    }

    /// <summary>
    /// 現在のコラボID
    /// </summary>
    /// <returns></returns>
    public int? CurrentCollaboId
    {
        get
        {
            // Null means no collaboration is active, and IsCollaboEnabled and IsCollaboCardNow
            // rely on that.
            return GameModel.Current.LoginInfo.CollaboId;
        }
    }

    /// <summary>
    /// 現在コラボ中かどうか
    /// </summary>
    /// <returns>コラボ中かどうか</returns>
    public bool IsCollaboEnabled 
    { 
        get
        {
            return CurrentCollaboId != null;
        }
    }

    /// <summary>
    /// コラボボーナス入手条件を満たしているかどうか
    /// </summary>
    /// <param name="cardRarityCollaboPointBonusList">ボーナス情報リスト</param>
    /// <returns>入手条件を満たしているかどうか</returns>
    public bool IsCollaboBonusEnabled(List<CardRarityCollaboPointBonus> cardRarityCollaboPointBonusList)
    {
        // Reads IsCollaboEnabled through GameModel.Current rather than through this instance; a
        // null or empty list gives false even during a collaboration.
        return 
            GameModel.Current.Collabo.IsCollaboEnabled &&
            cardRarityCollaboPointBonusList != null &&
            cardRarityCollaboPointBonusList.Count > 0;
    }

    /// <summary>
    /// 指定したカードリストのコラボレーションボーナス合計値を取得する
    /// </summary>
    /// <param name="cardIds">カードIDリスト</param>
    /// <param name="list">コラボボーナス情報リスト</param>
    /// <returns>コラボレーションボーナス合計値</returns>
    public int GetCollboBonusPercent(int?[] cardIds, List<CardRarityCollaboPointBonus> list)
    {
        int result = 0;
        // Example: two non-null ids whose cards both carry the current collaboration id and rarity
        // R, with a list holding one R entry of 10, give 20. A list with two R entries adds both
        // for each card. Null slots are skipped, and an empty array returns 0.
        foreach (int? target in cardIds)
        {
            if (target == null)
            {
                continue;
            }

            CardMasterPair cardMasterPair = GameModel.Current.Card.Cards.GetCardAndMaster(target.Value);

            if (IsCollaboCardNow(cardMasterPair.Master.CollaboId) == false)
            {
                continue;
            }

            foreach (CardRarityCollaboPointBonus bonus in list)
            {
                if (bonus.Rarity == cardMasterPair.Master.Rarity)
                {
                    result += bonus.BonusPercent;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// 指定コラボIDがIsCollaboEnabledの状態で現在のコラボIDと一致するか取得
    /// </summary>
    /// <param name="CollaboId">カードCollaboId</param>
    /// <returns>コラボ中かつカードのコラボIdとマッチしているかどうか</returns>
    bool IsCollaboCardNow(int? CollaboId)
    {
        // The short-circuit order matters here: CurrentCollaboId.Value is read only after
        // IsCollaboEnabled has shown that the id is not null.
        return IsCollaboEnabled && CollaboId != null && CollaboId.Value == CurrentCollaboId.Value;
    }
}
