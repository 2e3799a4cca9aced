/*
 * Coordinates the skill-stock union flow between a stock list view and a confirm view.
 * UnionAddSetData stores the card model and gives the list view the card, the stocks and
 * UnionAddConfirmSetData as the row-selection callback. Choosing a stock then either rejects a
 * second active skill or opens the confirm view, whose confirm action sends the union request,
 * writes the returned cards into the card model and, after the result dialog, refreshes
 * CardSkillView and dismisses both views. Both child views are fetched lazily from their
 * serialized panels and cached.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class CardSkillUnionAddPanelView : MonoBehaviour
{
    /// <summary> スキルストック合成/編隊時に表示する/画面/ </summary>
    [SerializeField]
    GameObject cardSkillUnionAddPanel;
    /// <summary> スキルストック合成/編隊時に表示する/確認画面 </summary>
    [SerializeField]
    GameObject cardSkillConfirmUnionAddPanel;

    /// <summary>
    /// Set by UnionAddSetData; the union completion writes into it, so that call must happen before
    /// a confirm.
    /// </summary>
    CardModelBase cardModel;

    /// <summary> スキルストック合成/編隊時に表示する/CardSkillUnionAddView </summary>
    private CardSkillUnionAddView _cardSkillUnionAddView;
    private CardSkillUnionAddView cardSkillUnionAddView
    {
        get
        {
            // Looked up once and cached; Unity's null check on a destroyed component makes it look
            // up again.
            if (this._cardSkillUnionAddView == null)
            {
                this._cardSkillUnionAddView = this.cardSkillUnionAddPanel.GetComponent<CardSkillUnionAddView>();
            }
            return this._cardSkillUnionAddView;
        }
    }
    /// <summary> スキルストック合成/編隊時に表示する/確認画面のView </summary>
    private CardSkillConfirmUnionAddView _cardSkillConfirmUnionAddView;
    private CardSkillConfirmUnionAddView cardSkillConfirmUnionAddView
    {
        get
        {
            if (this._cardSkillConfirmUnionAddView == null)
            {
                this._cardSkillConfirmUnionAddView = this.cardSkillConfirmUnionAddPanel.GetComponent<CardSkillConfirmUnionAddView>();
            }
            return this._cardSkillConfirmUnionAddView;
        }
    }

    #region Event
    /// <summary>起動時に呼ばれる </summary>
    public void Start()
    {
        // The confirm panel starts inactive; its own SetData activates it when a stock is chosen.
        Utility.SetActive(this.cardSkillConfirmUnionAddPanel, false);
    }

    /// <summary> スキルストック合成画面初期表示 </summary>
    /// <param name='cardModel'> カードのモデル </param>
    /// <param name='pair'> データの情報を持つ </param>
    /// <param name='skillStocks'> スキルストックリスト </param>
    public void UnionAddSetData(CardModelBase cardModel, CardMasterPair pair, List<SkillStock> skillStocks)
    {
        // Stored before the list view is filled, since selecting a stock can lead straight to the
        // union request.
        this.cardModel = cardModel;
        this.cardSkillUnionAddView.SetData(pair, skillStocks, this.UnionAddConfirmSetData);
    }

    /// <summary> スキルストック合成確認画面初期表示 </summary>
    /// <param name='pair'> データの情報を持つ </param>
    /// <param name='skillStock'> スキルストック </param>
    private void UnionAddConfirmSetData(CardMasterPair pair, SkillStock skillStock)
    {
        // 既にアクティブスキルを持つカードにはアクティブスキルを追加できない
		SkillMaster skillMst = GameModel.Current.Master.GetSkillMaster(skillStock.Skill.SkillId);
		// Example: if the card already has an active skill and the chosen stock holds an Active
		// skill, a close-only dialog appears and the confirm view is not opened; other cases go on
		// to the AddableTo checks in the confirm view.
		if (pair.Card.HasActiveSkill() && skillMst.getSkillType() == SkillMaster.SkillTypeOptions.Active)
        {
            GameModel.Current.ShowDialog(TermDefinition.Instance.AlreadyAddActiveSkillMessage,
                new CommonDialogWindow.ButtonStruct(
                    TermDefinition.Instance.Close,
                    (f) => { GameModel.Current.CloseDialog(); },
                    null),
                null);
            // Stops here so the confirm view is never filled for a rejected stock.
            return;
        }

        // スキル情報を出力するView
        CardSkillView cardSkillView = GameObject.Find("CardDetailPanel").transform.FindChild("CardSkillView").GetComponent<CardSkillView>();

        // 次の確認画面に飛ばす
        this.cardSkillConfirmUnionAddView.SetData(pair, skillStock, sk =>
        {
            // 編隊処理のため、インジケータを回す
            GameModel.Current.IndicatorController.BeginIndicator();
            // sk is the stock the confirm view passes back, which is the same stock given to its
            // SetData.
            GameModel.Current.SkillStock.UnionAddSkillStock(pair.Card.CardId, sk.StockId)
                                        .OnComplete(t =>
                                        {
                                            // The indicator stops whether or not the union
                                            // succeeded; on error nothing else happens and both
                                            // views stay open.
                                            GameModel.Current.IndicatorController.EndIndicator();

                                            // 合成が完了したら
                                            if (t.Error == null)
                                            {
                                                // Null entries are skipped; each returned card
                                                // replaces its copy in the card model.
                                                foreach (CardCharacter cardCharacter in t.Result.Cards)
                                                {
                                                    if (cardCharacter != null)
                                                    {
                                                        this.cardModel.Cards.Replace(cardCharacter);
                                                    }
                                                }
                                                // The feedback text is filled with the character
                                                // name, skill name, stock skill level and a fixed 3.
                                                string message = string.Format(
                                                    TermDefinition.Instance.SkillStockConfirmFeedback, 
                                                    pair.Master.CharacterName, 
                                                    skillMst.SkillName, 
                                                    skillStock.Skill.SkillLevel, 
                                                    3);

                                                GameModel.Current.ShowDialog(message, 
                                                    new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close,
                                                                                        (f) =>
                                                                                       {
                                                                                            // 背景色反映後にパネルを閉じる
                                                                                            pair = this.cardModel.Cards.GetCardAndMaster(pair.Card.CardId);
                                                                                            // pair was just reloaded from the card model, so the
                                                                                            // outline and skill detail show the card after the
                                                                                            // union.
                                                                                            cardSkillView.SetOutline(pair, false);
                                                                                            cardSkillView.UpdateSkillDetail();

                                                                                            // The dialog is closed first, then the confirm view
                                                                                            // and the list view are dismissed in turn.
                                                                                            GameModel.Current.CloseDialog();
                                                                                           
                                                                                            // 編隊確認画面のみ閉じる
                                                                                            this.cardSkillConfirmUnionAddView.DismissPanel();

                                                                                            // 編隊可能数画面のみ閉じる
                                                                                            this.cardSkillUnionAddView.GetComponent<UIPanel>().Dismiss();
                                                                                       },
                                                                                       null), 
                                                    null);
                                            }
                                        });
        });
    }
    #endregion
}
