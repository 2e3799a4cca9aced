/*
 * Runs the confirmation dialog for a base union: it lists the base card, the material cards and
 * the skill point cost. From here the player can preview the result or go on to the warning step.
 * ShowDialog must come first, since it stores the card model, base card ID, material IDs,
 * awakening flag and union callback that every handler reads. The preview path asks the card model
 * for a result, caches it in responseCache and opens the status detail window, with awakening
 * cards passing through the awakening skill dialog first. The union path dismisses the panel and
 * opens the union warning window, which finally runs the stored union callback.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System;
using System.Linq;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.Interrogator;

public class GeneralUnionWindow : MonoBehaviour
{
    /// <summary>
    /// 下の画像の左上
    /// </summary>
    [SerializeField]
    private CommonPanelBackground background;

    /// <summary>
    /// 合成確認メッセージ
    /// </summary>
    [SerializeField]
    private SpriteText headerMessage;

    /// <summary>
    /// 必要スキルポイント表示
    /// </summary>
    [SerializeField]
    private SpriteText spDetail;

    /// <summary>
    /// 注意メッセージ
    /// </summary>
    [SerializeField]
    private SpriteText caution;

    /// <summary>
    /// 基本合成する元表示
    /// </summary>
    [SerializeField]
    private SpriteText baseCardTxt;

    /// <summary>
    /// キャンセルボタン
    /// </summary>
    [SerializeField]
    private UIButton cancelButton;

    /// <summary>
    /// 計算ボタン
    /// </summary>
    [SerializeField]
    private UIButton calcButton;

    /// <summary>
    /// 合成決定ボタン
    /// </summary>
    [SerializeField]
    private UIButton unionButton;

    /// <summary>
    /// ウィンドウマネージャ
    /// </summary>
    [SerializeField]
    private UIPanelManager panelManager;

    /// <summary>
    /// 合成するカードプレハブ
    /// </summary>
    [SerializeField]
    private GameObject materialCardDetailPrefab;

    /// <summary>
    /// 使用するウィンドウ
    /// </summary>
    [SerializeField]
    private GameObject unionWarningObject;

    /// <summary>
    /// カラムコンバーターオブジェクト　基本合成で利用
    /// </summary>
    [SerializeField]
    private GameObject cardsColumnContainerPrefab;

    /// <summary>
    /// 合成計算後のステータス表示ウィンドウ
    /// </summary>
    [SerializeField]
    private StatusDetailWindow statusDetailWindow;

    /// <summary>
    /// Dialog shown before a preview or union whenever the base card is flagged as awakening.
    /// </summary>
    [SerializeField]
    private ArousalSkillRevolutionWindow arousalSkillRevolutionWindow;

    /// <summary>
    /// カラムコンバーターオブジェクトの実体生成用
    /// </summary>
    private GameObject columnContainerObject;

    /// <summary>
    /// 基本合成元のカード
    /// </summary>
    private GameObject baseCardDisplay;

    /// <summary>
    /// 限界突破カード表示
    /// </summary>
    private GameObject limitBreakCardDisplay;

    /// <summary>
    /// 基本合成、限界突破するカードのリスト
    /// </summary>
    private IEnumerable<int>	materialCardIds;

    /// <summary>
    /// 基本合成するカードのID
    /// </summary>
    private int baseCardId;

    /// <summary>
    /// 覚醒スキルかどうか
    /// </summary>
    private bool isArousal;

    /// <summary>
    /// 合成デリゲート
    /// </summary>
    private Action unionDelegate;

    /// <summary>
    /// /ユニオンレスポンス
    /// </summary>
    private UnionLevelUpResponse responseCache;

    /// <summary>
    /// カードモデル
    /// </summary>
    private CardModelBase cardModel;

    // Use this for initialization
    void Start()
    {
        // Close and cancel share OnClose, which dismisses through the panel manager.
        this.background.CloseButton.SetInputDelegate(this.OnClose);
        this.background.Title = TermDefinition.Instance.BaseUnion;
        this.cancelButton.Text = TermDefinition.Instance.Close;
        this.calcButton.Text = TermDefinition.Instance.UnionCalc;
        this.unionButton.Text = TermDefinition.Instance.Union;
        this.cancelButton.SetInputDelegate(this.OnClose);
        this.calcButton.SetInputDelegate(this.OnCalc);
        this.unionButton.SetInputDelegate(this.OnUnion);
        this.headerMessage.Text = "[#24162A]" + TermDefinition.Instance.WannaUnionFollowingCard;
        this.baseCardTxt.Text = TermDefinition.Instance.BaseCard;

        // A union requested from the status detail window goes through the same warning step as
        // this window's union button.
        this.statusDetailWindow.SetUnionDelegate(this.CheckAndExecUnionForStatusDetailView);
    }

    /// <summary>
    /// 基本合成元カードを破棄する
    /// </summary>
    private void DestroyCardPrefab()
    {
        if (this.baseCardDisplay != null)
        {
            Destroy(this.baseCardDisplay);
        }
    }

    /// <summary>
    /// 基本合成元カードを生成する
    /// </summary>
    private void CreateCardPrefab()
    {
        // Any previous base card row is destroyed first, so repeated ShowDialog calls keep at most
        // one.
        this.DestroyCardPrefab();
        this.baseCardDisplay = Instantiate(this.materialCardDetailPrefab) as GameObject;
        this.baseCardDisplay.transform.parent = this.gameObject.transform;
        // Left slot at (-73, 85). The limit-break row, when shown, uses the mirrored slot at x 73.
        this.baseCardDisplay.transform.localPosition = new Vector3(-73.0f, 85.0f, -0.1f);
    }

    /// <summary>
    /// 限界突破するカードを破棄する
    /// </summary>
    private void DestroyCardLimitBreakPrefab()
    {
        if (this.limitBreakCardDisplay != null)
        {
            Destroy(this.limitBreakCardDisplay);
        }
    }

    /// <summary>
    /// 限界突破するカードを生成する
    /// </summary>
    private void CreateCardLimitBreakPrefab()
    {
        this.DestroyCardLimitBreakPrefab();
        this.limitBreakCardDisplay = Instantiate(this.materialCardDetailPrefab) as GameObject;
        this.limitBreakCardDisplay.transform.parent = this.gameObject.transform;
        this.limitBreakCardDisplay.transform.localPosition = new Vector3(73.0f, 85.0f, -0.1f);
    }

    public void ShowDialog( CardModelBase cardModel, int baseCardId, IEnumerable<int> materialCardIds, string warningMsg, bool isArousal, Action<string,CardCharacter>  calcResultFunc, Action unionFunc )
    {
        this.cardModel = cardModel;
        this.isArousal = isArousal;
        // Clearing the cache makes the next preview request a fresh one for the new card set.
        responseCache = null;

        var InteractiveControllSet = this.GetComponent<UIBistateInteractivePanel>();
        // The panel's object is activated recursively before its rows are rebuilt below.
        Utility.SetActiveRecursively(InteractiveControllSet.gameObject, true);

        this.CreateCardPrefab();

        // The old material list is destroyed before a new container is built.
        if (this.columnContainerObject != null)
        {
            Destroy(this.columnContainerObject);
        }

        // The header reads the material card term followed by the deleted-after-union term in
        // parentheses.
        string tmp = TermDefinition.Instance.MaterialCard + "(" + TermDefinition.Instance.GonnaDeletedAfterUnion + ")";
        var container = Instantiate(cardsColumnContainerPrefab) as GameObject;
        container.GetComponent<CardColumnContainer>().SetData(cardModel, materialCardIds, tmp);
        container.transform.parent = this.gameObject.transform;
        container.transform.localPosition = new Vector3(0.0f, 15.0f, -0.1f);
        this.columnContainerObject = container;

        this.materialCardIds = materialCardIds;
        this.baseCardId = baseCardId;
        this.caution.Text = "[#FF3C3C]" + warningMsg;

        var spHave = GameModel.Current.User.UserPoint.Sp;
        // The cost is the base card's per-card union cost times the number of materials. A cost of
        // 100 with 3 materials gives 300, shown next to the points the user has.
        var spNeed = this.cardModel.Cards.GetUnionLevelUpCost(baseCardId) * materialCardIds.Count();
        var result = string.Format(TermDefinition.Instance.NecessaryPoint, spNeed, spHave);
        this.spDetail.Text = result;

        // A null unionFunc keeps the callback stored by an earlier call.
        if (unionFunc != null)
        {
            this.unionDelegate = unionFunc;
        }

        var pair = this.cardModel.Cards.GetCardAndMaster(baseCardId);
        this.baseCardDisplay.GetComponent<CardColumnDetail>().SetData(pair.Master.CharacterName, pair.Master.RarityDisplay, pair.Master.IsHighRarity);

        // For limit-break capable cards, a second row shows the current limit-break text. An empty
        // or null text leaves no row. Any row left from an earlier call is destroyed first in both
        // branches.
        if (pair.Master.LimitBreakEnabled)
        {
            var limitBreakCount = GameModel.Current.Union.GetLimitBreakLevelText(pair);
            this.DestroyCardLimitBreakPrefab();
            if (!string.IsNullOrEmpty(limitBreakCount))
            {
                this.CreateCardLimitBreakPrefab();
                limitBreakCardDisplay.GetComponent<CardColumnDetail>().SetData(TermDefinition.Instance.UnionInPossessionLimitBreakCount, limitBreakCount, true, CardColumnDetail.SetState.Count);
            }
        }
        else
        {
            this.DestroyCardLimitBreakPrefab();
        }
    }

    private void OnClose(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }
        // Dismiss closes the managed panel. The stored fields stay until the next ShowDialog.
        panelManager.Dismiss();
    }

    private void OnCalc(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }

        this.CalcNormalUnion();
    }

    /// <summary>
    /// Preview path. For awakening cards, the awakening dialog decides when the status appears.
    /// Otherwise a cached response is reused, so only the first preview after ShowDialog reaches
    /// the card model.
    /// </summary>
    private void CalcNormalUnion()
    {
        bool isCalc = true;

        var pair = this.cardModel.Cards.GetCardAndMaster(this.baseCardId);
        var beforeCard = pair.Card;

        if (this.isArousal)
        {
            this.ShowArousalSkillRevolutionDialog(beforeCard, isCalc);
        }
        else
        {
            if (this.responseCache != null)
            {
                // A cached preview response is shown without another request.
                statusDetailWindow.OpenWindow(beforeCard, this.responseCache.Card, false);
            }
            else
            {
                this.cardModel.UnionCalcLevelUp(baseCardId, materialCardIds, false).OnComplete(t =>
                {
                    // On error, nothing is cached or opened, so a later tap tries again.
                    if (t.Error != null)
                    {
                        return;
                    }
                    // Caching here lets both the plain and awakening preview paths reuse this
                    // result until the next ShowDialog.
                    this.responseCache = t.Result;
                    this.statusDetailWindow.OpenWindow(beforeCard, t.Result.Card, false);
                });
            }
        }
    }

    /// <summary>
    /// 覚醒スキル強化ダイアログを表示する
    /// </summary>
    /// <param name="beforeArousalCard">合成前のカード</param>
    /// <param name="isUnionCalc">合成計算かどうか</param>
    private void ShowArousalSkillRevolutionDialog(CardCharacter beforeArousalCard, bool isUnionCalc)
    {
        var pair = this.cardModel.Cards.GetCardAndMaster(this.baseCardId);

        // In preview mode the awakening dialog is shown with its exec button hidden. Its close
        // then runs the callback, which hides it and opens the status detail with the preview
        // card. In union mode the exec button is shown: exec opens the warning window, while close
        // only hides the dialog.
        if (isUnionCalc)
        {
            if (this.responseCache != null)
            {
                this.arousalSkillRevolutionWindow.Show(pair, () =>
                {
                    this.arousalSkillRevolutionWindow.Hide();
                    // Reads responseCache at the time the callback runs, not when it was created.
                    this.statusDetailWindow.OpenWindow(beforeArousalCard, responseCache.Card, false);
                }, false);
            }
            else
            {
                this.cardModel.UnionCalcLevelUp(baseCardId, materialCardIds, false).OnComplete(t =>
                {
                    if (t.Error != null)
                    {
                        return;
                    }
                    this.responseCache = t.Result;
                    this.arousalSkillRevolutionWindow.Show(pair, () =>
                    {
                        this.arousalSkillRevolutionWindow.Hide();
                        this.statusDetailWindow.OpenWindow(beforeArousalCard, t.Result.Card, false);
                    }, false);
                });
            }
        }
        else
        {
            this.arousalSkillRevolutionWindow.Show(pair, () =>
            {
                // The warning window opens before the awakening dialog hides. Its confirm callback
                // runs the stored union delegate if one is set.
                UnionWarningWindow temp = this.unionWarningObject.GetComponent<UnionWarningWindow>();
                temp.ShowDialog(cardModel, baseCardId, materialCardIds, () =>
                {
                    if (this.unionDelegate != null)
                    {
                        this.unionDelegate();
                    }
                }, true);
                this.arousalSkillRevolutionWindow.Hide();
            }, true);
        }
    }

    /// <summary>
    /// 合成ダイアログを呼び出して閉じる(合成確認からの連続利用)
    /// </summary>
    /// <param name="ptr">タップ</param>
    private void OnUnion(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }

        this.CheckAndExecUnion();
    }

    /// <summary>
    /// Reached from the status detail window. This route opens the warning window directly, without
    /// the awakening dialog.
    /// </summary>
    private void CheckAndExecUnionForStatusDetailView()
    {
        this.panelManager.Dismiss();
        UnionWarningWindow temp = this.unionWarningObject.GetComponent<UnionWarningWindow>();
        temp.ShowDialog(cardModel, baseCardId, materialCardIds, () =>
        {
            if (this.unionDelegate != null)
            {
                this.unionDelegate();
            }
        }, true);
    }

    private void CheckAndExecUnion()
    {
        // Dismisses this panel before the warning or awakening dialog appears.
        this.panelManager.Dismiss();
        UnionWarningWindow temp = this.unionWarningObject.GetComponent<UnionWarningWindow>();

        // False selects the union branch in ShowArousalSkillRevolutionDialog.
        bool isCalc = false;

        var pair = this.cardModel.Cards.GetCardAndMaster(this.baseCardId);
        var card = pair.Card;
        if (this.isArousal)
        {
            this.ShowArousalSkillRevolutionDialog(card, isCalc);
        }
        else
        {
            //必要経験値系の計算不要
            temp.ShowDialog(cardModel, baseCardId, materialCardIds, () =>
            {
                if (this.unionDelegate != null)
                {
                    this.unionDelegate();
                }
            }, true);
        }
    }
}
