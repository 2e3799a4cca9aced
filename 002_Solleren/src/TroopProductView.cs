/*
 * Runs the troop-production dialog for one card. Show fills in the card name, troop counts, limit
 * and before/after stat columns. The player picks an amount with the slider or the numeric field,
 * and both go through the clamping ProductAmount property. Each amount change recomputes the mana
 * cost, the production time (shortened by the user's element bonus) and the four stat columns. The
 * produce button asks for confirmation and then hands mana and amount to the delegate from
 * SetProductButtonDelegate, while the cancel paths call the cancel delegate. SetModel must be
 * called before Show, the mana label follows the city's resource updates, and tutorial indicators
 * are forwarded through an event only in the Deck scene.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using System.Collections.Generic;
using Solleren.Extensions;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;
using Solleren.TSS.Constant;

public class TroopProductView : Solleren.TSS.Infrastructure.GameEventDrivenBehavior
{
    #region Serialize field declarations

    // 背景
    [SerializeField] private CommonPanelBackground background;

    // カード名
    [SerializeField] private SpriteText cardName;

    // 配下の数表示ラベル
    [SerializeField] private SpriteText currentServantsLabel;

    // 配下の数
    [SerializeField] private SpriteText currentServantsText;

    // 配下総数表示ラベル
    [SerializeField] private SpriteText totalServantsLabel;

    // 配下総数
    [SerializeField] private SpriteText totalServantsText;

    // 未配置表示
    [SerializeField] private SpriteText unDeploymentText;

    // 生産数表示ラベル
    [SerializeField] private SpriteText productionAmountLabel;

    // 生産数
    [SerializeField] private SpriteText maxProductionText;

    // 消費マナ表示ラベル
    [SerializeField] private SpriteText requiredManaLabel;

    // 消費マナ
    [SerializeField] private SpriteText requiredManaText;

    // 保有マナ表示ラベル
    [SerializeField] private SpriteText currentManaLabel;

    // 保有マナ
    [SerializeField] private SpriteText currentManaText;

    // 生産時間表示ラベル
    [SerializeField] private SpriteText productionTimeLabel;

    // 生産時間
    [SerializeField] private SpriteText productionTimeText;

    // 生産ボタン
    [SerializeField] private UIButton productionButton;

    // キャンセルボタン
    [SerializeField] private UIButton cancelButton;

    // 生産数入力
    [SerializeField] private UITextField productionInputField;

    // スライダープレハブ
    [SerializeField] private GameObject sliderPrefab;

    // カラムプレハブ
    [SerializeField] private GameObject columnPrefab;
    #endregion
    /// <summary>
    /// Raised only through SetTutorial, and only while the loaded level is "Deck".
    /// </summary>
    public event Action<Tutorial, Vector3> TroopProductionTutorialChanged;

    public delegate void CancelButtonDelegate();

    /// <summary>
    /// Receives the mana total and the amount last computed by UpdateProductStatus.
    /// </summary>
    public delegate void TroopButtonDelegate(int useMana, int productNum);

    // コールバック（閉じる）
    private CancelButtonDelegate cancelButtonDelegate;

    // コールバック（生産）
    private TroopButtonDelegate productButtonDelegate;

    // 必要消費マナ
    private int _requiredMana;

    // 生産数
    private int _productAmount = 1;

    // 生産時間
    private int _productionTime;

    // 選択されたカードId
    private int _selectedCardId;

    // 選択されたカードの属性
    private Element _selectCardElement;

    // 生産可能数
    private int _maxProduction;

    // 生産数スライダー
    private UISlider slider;

    // カラム
    private List<StatusParameterColumn> affectedStatusColumnList;

    // カラムの名称
    private List<string> affectedStatusNameList;

    // カードモデル
    private CardModelBase cardModel;

    // スライダーの位置
    private Vector3 sliderPosition = new Vector3(0f, 32f, -0.2f);

    // カラムのインデックス
    private const int ColumnPowerIndex = 0;
    /// <summary>
    /// These indexes match both the order of affectedStatusNameList built in Show and the order in
    /// which CreateComponents creates the four columns.
    /// </summary>
    private const int ColumnMaxHpIndex = 1;
    private const int ColumnAttackIndex = 2;
    private const int ColumnDestructionIndex = 3;

    /// <summary>
    /// Used as the input field's maximum length, so at most five characters can be typed.
    /// </summary>
    private const int ProductionMaxDigit = 5;
    /// <summary>
    /// Lowest amount allowed; a slider value of 0 maps to this amount.
    /// </summary>
    private const int ProductAmountMin = 1;

    /// <summary>
    /// Central setter for the amount: it clamps the value, recalculates the status on a change and
    /// keeps the slider in step.
    /// </summary>
    private int ProductAmount
    {
        get { return _productAmount; }
        set
        {
            int maxProduction = _maxProduction;
            int productAmountMin = ProductAmountMin;
            // maxAmount is the slider's span in steps; for example, with a limit of 11 and a
            // minimum of 1 there are 10 steps.
            int maxAmount = maxProduction - productAmountMin;

            // Out-of-range input is clamped; typing 50 with a limit of 11 gives 11, and typing -3
            // gives 1.
            int clampedAmount = Mathf.Clamp(value, productAmountMin, maxProduction);
            // Recalculation happens only on a real change. Otherwise the field text is rewritten,
            // which undoes an entry that clamped back to the current amount, such as typing 0
            // while the amount is already 1.
            if (_productAmount != clampedAmount)
            {
                _productAmount = clampedAmount;
                UpdateProductStatus();
            }
            else
            {
                productionInputField.Text = _productAmount.ToString();
            }

            // Amount to slider position: with a limit of 11, an amount of 6 gives (6 - 1) / 10 =
            // 0.5.
            int currentAmount = clampedAmount - productAmountMin;
            var sliderValue = (float)currentAmount / maxAmount;
            // The slider is moved only when its current value does not already truncate to this
            // amount. A drag therefore isn't snapped back to an exact step: a value of 0.57 with
            // span 10 gives (int)(5.7 + 1) = 6, so with an amount of 6 the slider is left alone.
            if ((int)(maxAmount * slider.Value + productAmountMin) != clampedAmount)
            {
                slider.Value = sliderValue;
            }
        }
    }

    /// <summary>
    /// 初期化
    /// </summary>
    private void Awake()
    {
        // The panel starts fully inactive and is activated only by Show when troops can be
        // produced.
        Utility.SetActiveRecursively(gameObject, false);
        // Built in Awake so the slider and columns exist before Start attaches the slider delegate
        // and before Show uses them.
        CreateComponents();

        // 生産数入力の入力タイプを設定
        productionInputField.type = TouchScreenKeyboardType.NumbersAndPunctuation;
    }

    protected override void SubscribeModel(GameModel.ChildModels model)
    {
        // Keeps the held-mana label current whenever the city's resources change; the handler is
        // removed again in UnsubscribeModel.
        model.City.ResourceUpdated += OnResourceUpdated;
    }

    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
        model.City.ResourceUpdated -= OnResourceUpdated;
    }

    /// <summary>
    /// 文字列設定
    /// </summary>
    private void Start()
    {
        SetGame(GameModel.Current);

        cancelButton.SetInputDelegate(CancelButtonCallBack);
        productionButton.SetInputDelegate(ProductButtonCallBack);
        background.CloseButton.SetInputDelegate(CancelButtonCallBack);

        // Text-change handler for the amount field; every accepted value is routed through
        // ProductAmount.
        productionInputField.SetValueChangedDelegate(delegate(IUIObject inputField)
        {
            // Skips echoes: when ProductAmount writes its own value into the field, the text
            // matches and nothing happens.
            if (productionInputField.Text != ProductAmount.ToString())
            {
                // Empty text is tolerated, so the player can clear the field while typing without
                // the amount jumping.
                if (string.IsNullOrEmpty(productionInputField.Text))
                {
                    return;
                }

                // A lone minus sign, which the numbers-and-punctuation keyboard allows, resets the
                // amount to 1.
                if (productionInputField.Text == "-")
                {
                    ProductAmount = 1;
                    return;
                }

                int productAmount;
                // Text that fails to parse, such as "1.5", is ignored; parsed negatives are
                // clamped to 1 by the setter.
                if (int.TryParse(productionInputField.Text, out productAmount))
                {
                    ProductAmount = productAmount;
                }
            }
        });

        // Slider handler: converts the slider position back to an amount.
        slider.SetValueChangedDelegate(delegate(IUIObject updatedSlider)
        {
            int maxProduction = _maxProduction;
            int productAmountMin = ProductAmountMin;
            int maxAmount = maxProduction - productAmountMin;

            int currentAmount = ProductAmount - productAmountMin;
            float currentValue = (float)currentAmount / maxAmount;

            // Compares against the position implied by the current amount, so callbacks caused by
            // the setter moving the slider do not change the amount again.
            if (Math.Abs(currentValue - slider.Value) > float.Epsilon)
            {
                // Truncates to a whole amount: with span 10, a value of 0.55 gives (int)(5.5 + 1)
                // = 6.
                ProductAmount = (int)(maxAmount * slider.Value + productAmountMin);
            }
        });

        // 文言設定
        background.Title = TermDefinition.Instance.ProduceServant;
        // Static captions are set once here; per-card values are filled in by Show and
        // UpdateProductStatus.
        currentServantsLabel.Text = "[#24162A]" + TermDefinition.Instance.CurrentServants;
        totalServantsLabel.Text = "[#24162A]" + TermDefinition.Instance.TotalServants;
        unDeploymentText.Text = "[#24162A]" + TermDefinition.Instance.UnDeployment;

        productionAmountLabel.Text = TermDefinition.Instance.ProductionServants;
        requiredManaLabel.Text = TermDefinition.Instance.RequiredMana;
        currentManaLabel.Text = TermDefinition.Instance.CurrentMana;
        productionTimeLabel.Text = TermDefinition.Instance.ProductionTime;

        productionButton.Text = TermDefinition.Instance.Confirm;
        cancelButton.Text = TermDefinition.Instance.Back;

        // 生産数入力の最大文字数設定
        productionInputField.maxLength = ProductionMaxDigit;

        // 生産数1でステータスを表示
        UpdateProductStatus(ProductAmountMin);
    }

    /// <summary>
    /// 部品を生成
    /// </summary>
    private void CreateComponents()
    {
        // スライダー生成
        var progressBarObj = Instantiate(sliderPrefab) as GameObject;
        // The slider instance is parented to this panel and placed at sliderPosition.
        progressBarObj.transform.parent = transform;
        progressBarObj.transform.localPosition = sliderPosition;
        slider = progressBarObj.GetComponent<UISlider>();
        slider.defaultValue = 0f;

        // カラム生成
        affectedStatusColumnList = new List<StatusParameterColumn>();
        // Four columns, one per column index constant, stacked downward 17 units apart starting at
        // y -25 (-25, -42, -59, -76), each 260 wide.
        const int createColumnNum = 4;
        var columnY = -25f;
        for (int i = 0; i < createColumnNum; i++)
        {
            var newColumnObj = Instantiate(columnPrefab) as GameObject;
            newColumnObj.transform.parent = transform;
            newColumnObj.transform.localPosition = new Vector3(0f, columnY, -0.2f);
            var affectedStatusColumn = newColumnObj.GetComponent<StatusParameterColumn>();
            affectedStatusColumn.Width = 260f;
            affectedStatusColumnList.Add(affectedStatusColumn);
            columnY -= 17f;
        }
    }

    /// <summary>
    /// コールバックメソッドを通して、親場面にキャンセル命令を伝える
    /// </summary>
    private void CancelProduct(string s)
    {
        //デリゲートのNullチェック
        if (cancelButtonDelegate != null) {
            //キャンセルの命令をする
            cancelButtonDelegate();
        }

        // ダイアログを閉じる
        GameModel.Current.CloseDialog();
    }

    /// <summary>
    /// 表示
    /// </summary>
    public void Show(int cardId)
    {
        // カラムの名称を設定
        affectedStatusNameList = new List<string>
        {
            TermDefinition.Instance.CombatPower,
            TermDefinition.Instance.MaxHP,
            TermDefinition.Instance.Attack,
            TermDefinition.Instance.DestroyPower
        };

        // 変数を初期化
        _productAmount = 1;
        // Resets per-card state. _productAmount is written directly, which bypasses the setter and
        // its recalculation.
        slider.Value = slider.defaultValue;
        _requiredMana = 0;
        _productionTime = 0;
        _selectedCardId = cardId;

        // カードの情報を取得
        var cardAndMaster = cardModel.Cards.GetCardAndMaster(_selectedCardId);
        // The element is stored for UpdateProductStatus, which uses it to index the user's
        // time-reduction table.
        _selectCardElement = cardAndMaster.Master.Element;

        cardName.Text = "[#24162A]" + cardAndMaster.Master.CharacterName;

        // 部下を生産できるか判定
        if (cardModel.GetMaxTroopCount(_selectedCardId) == 0)
        {
            // When no troops can be produced, only a dialog is shown and the panel stays inactive;
            // its OK button runs CancelProduct, which calls the cancel delegate and closes the
            // dialog.
            CommonDialogWindow.ButtonStruct okButton =
                new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, CancelProduct, string.Empty);
            GameModel.Current.ShowDialog(TermDefinition.Instance.TroopCantProduct, okButton, null);
        }
        else
        {
            // From here the panel is active and shows the undeployed or total troop count for the
            // card.
            Utility.SetActiveRecursively(gameObject, true);

            // 所属領地を探索して描画
            UpdateTroopsCountText(_selectedCardId);

            // 入力欄を初期化
            productionInputField.Text = ProductAmountMin.ToString();

            // 生産数の上限を設定
            _maxProduction = cardModel.GetMaxTroopCount(_selectedCardId);
            // The limit used by the ProductAmount clamp and the slider mapping is set here;
            // UpdateProductStatus later rewrites this label with the same count.
            maxProductionText.Text = "[#FFFFFF]/" + _maxProduction;

            // Only cards with a cost above zero get the stat columns, the slider reset, the
            // bring-in animation and the tutorial.
            if (cardAndMaster.Master.Cost > 0) {
                // 領主と配下のステータスを画面に表示
                // カードの現在の配下の数
                currentServantsText.Text = "[#24162A]" + cardModel.Cards.GetById(_selectedCardId).TroopCount;

                // 配下を生産する前の戦力を計算
                var combatPower = cardAndMaster.Card.GetCombatPower(true);

                // 配下を生産する前のHPを計算
                var maxHp = (int)cardAndMaster.Card.GetCardParameter(CardCharacterMaster.CardParameter.MAX_HP, true);

                // 配下を生産する前の攻撃力を計算
                var attack = (int)cardAndMaster.Card.GetCardParameter(CardCharacterMaster.CardParameter.ATTACK, true);

                // 配下を生産する前の破壊力を計算
                var destroy = (int)cardAndMaster.Card.GetCardParameter(CardCharacterMaster.CardParameter.DESTROY, true);

                // 生産する配下ステータスを表示
                SetAffectedStatus(ColumnPowerIndex, combatPower, combatPower);
                // Before and after start out equal; UpdateProductStatus below replaces them with
                // troop-bonus values for the current amount.
                SetAffectedStatus(ColumnMaxHpIndex, maxHp, maxHp);
                SetAffectedStatus(ColumnAttackIndex, attack, attack);
                SetAffectedStatus(ColumnDestructionIndex, destroy, destroy);

                // Enables the produce button for the current amount before the status is
                // recomputed.
                CheckPressProductButton(ProductAmount);
                slider.Value = 0.0f;

                UpdateProductStatus();

                // 遷移アニメーション開始
                GetComponent<UIPanel>().BringIn();

                // The decision tutorial is set after a short delay rather than directly.
                StartCoroutine(LateSetTutorial(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.DecisionIndicator), new Vector3(42f, -72f, -65f)));
            }
        }
    }

    /// <summary>
    /// 表示する配下総数とその領地にあるカードを設定する
    /// </summary>
    /// <param name="cardId"></param>
    private void UpdateTroopsCountText(int cardId)
    {
        // A card with no unit is treated as not deployed: the total label is hidden and the
        // undeployed text is shown.
        var unit = cardModel.Units.GetByCardId(cardId);
        if (unit != null)
        {
            totalServantsText.Hide(false);

            // 総数取得
            int villageId = unit.VillageId;
            // The total counts troops across the whole village the unit belongs to, not just this
            // card.
            totalServantsText.Text = "[#24162A]" + cardModel.Units.GetTotalVillageTroopCount(villageId);

            unDeploymentText.Hide(true);
        }
        else
        {
            totalServantsText.Hide(true);
            unDeploymentText.Hide(false);
        }
    }

    /// <summary>
    /// キャンセルボタン押下
    /// 生産モーダルを閉じる
    /// </summary>
    public void Hide()
    {
        // 遷移アニメーション開始
        GetComponent<UIPanel>().Dismiss();
    }

    /// <summary>
    /// Acts only on TAP events: it shows the selection tutorial, dismisses the panel and calls the
    /// cancel delegate; unlike CancelProduct, it does not close a dialog.
    /// </summary>
    private void CancelButtonCallBack(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            SetTutorial(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.SelectionIndicator), new Vector3(38f, -58f, -55f));
            Hide();

            //デリゲートのNullチェック
            if (cancelButtonDelegate != null)
            {
                //キャンセルの命令をする
                cancelButtonDelegate();
            }
        }
    }

    /// <summary>
    /// 生産ボタン押下時
    /// </summary>
    private void ProductButtonCallBack(ref POINTER_INFO ptr)
    {
        // Only TAP events open the confirmation.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // 一応判定をもう一回
            UpdateProductStatus();

            // UpdateProductStatus has just run, so the confirmation text uses freshly computed
            // mana and time.
            CommonDialogWindow.ButtonStruct okButton = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, YesButtonCallBack, string.Empty);
            CommonDialogWindow.ButtonStruct cancelButton = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, NoButtonCallBack, string.Empty);

            // The production time is kept in seconds and formatted through a TimeSpan.
            GameModel.Current.ShowDialog(
                string.Format(TermDefinition.Instance.TroopConfirm, _requiredMana, ProductAmount, Constants.GetTimeSpanString(new TimeSpan(0, 0, _productionTime))), okButton, cancelButton);

            SetTutorial(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.ConfirmButtonIndicator), new Vector3(42f, -28));
        }
    }

    /// <summary>
    /// カードモデルを設定
    /// </summary>
    /// <param name="cardModel">カードモデル</param>
    public void SetModel(CardModelBase cardModel)
    {
        // Must be set before Show, since every lookup there and in UpdateProductStatus goes
        // through this model.
        this.cardModel = cardModel;
    }

    /// <summary>
    /// キャンセルボタン押下時の処理を設定
    /// </summary>
    /// <param name="callbackmethod">設定するメソッド</param>
    public void SetCancelButtonDelegate(CancelButtonDelegate callbackmethod)
    {
        cancelButtonDelegate = callbackmethod;
    }

    /// <summary>
    /// 生産ボタン押下時の処理を設定
    /// </summary>
    /// <param name="callbackmethod">設定するメソッド</param>
    public void SetProductButtonDelegate(TroopButtonDelegate callbackmethod)
    {
        productButtonDelegate = callbackmethod;
    }

    /// <summary>
    /// ステータス情報描画
    /// </summary>
    private void UpdateProductStatus()
    {
        // Recomputes everything for the current ProductAmount.
        UpdateProductStatus(ProductAmount);
    }

    /// <summary>
    /// 消費するマナ等を演算し、produceWindowに表示する
    /// </summary>
    /// <param name="productAmount">生産する部下数</param>
    private void UpdateProductStatus(int productAmount)
    {
        // The limit is re-read from the model on each update instead of using the cached
        // _maxProduction.
        var maxProductionCount = cardModel.GetMaxTroopCount(_selectedCardId);

        productionInputField.Text = productAmount.ToString();
        maxProductionText.text = "/" + maxProductionCount;

        // 消費するマナを計算
        var cardAndMaster = cardModel.Cards.GetCardAndMaster(_selectedCardId);
        // Mana grows linearly: 5 troops at 20 mana each cost 100.
        _requiredMana = productAmount * cardModel.GetRequiredMana(cardAndMaster.Master);
        requiredManaText.Text = _requiredMana.ToString();

        // 消費する生産時間を計算
        _productionTime = productAmount * cardModel.GetRequiredTime(cardAndMaster.Master);

        // 属性による生産時間の短縮分を計算
        double reduceTime = _productionTime
            * GameModel.Current.User.ReduceTimeRequiredTrainElement[_selectCardElement.Index()] * 0.01f;

        // The reduction is a percentage taken from the user's table for the card's element; 300
        // seconds with a value of 10 removes 30, giving 270, and any fractional part of the
        // reduction is dropped by the int cast.
        _productionTime = _productionTime - (int)reduceTime;

        // 減少時間後の時間を表示
        var productionTime = new TimeSpan(0, 0, _productionTime);
        // The reduced seconds are shown as a formatted time span.
        productionTimeText.Text = Constants.GetTimeSpanString(productionTime);

        // 部下を生産する前の戦力を計算
        var currentTroopCount = cardAndMaster.Card.TroopCount;
        // Stats before production use the card's current troop count; the "after" values below use
        // that count plus the chosen amount.
        var currentCombatPower = cardAndMaster.Card.GetTroopBonusCombatPower(currentTroopCount);
        var currentMaxHp = (int)cardAndMaster.Card.GetTroopBonusParameter(CardCharacterMaster.CardParameter.MAX_HP, currentTroopCount);
        var currentAttack = (int)cardAndMaster.Card.GetTroopBonusParameter(CardCharacterMaster.CardParameter.ATTACK, currentTroopCount);
        var currentDestroy = (int)cardAndMaster.Card.GetTroopBonusParameter(CardCharacterMaster.CardParameter.DESTROY, currentTroopCount);

        // 生産数に追加したカードの戦力を計算
        var addAfterTroopCount = currentTroopCount + productAmount;
        var addAfterCombatPower = cardAndMaster.Card.GetTroopBonusCombatPower(addAfterTroopCount);
        var addAfterMaxHp = (int)cardAndMaster.Card.GetTroopBonusParameter(CardCharacterMaster.CardParameter.MAX_HP, addAfterTroopCount);
        var addAfterAttack = (int)cardAndMaster.Card.GetTroopBonusParameter(CardCharacterMaster.CardParameter.ATTACK, addAfterTroopCount);
        var addAfterDestroy = (int)cardAndMaster.Card.GetTroopBonusParameter(CardCharacterMaster.CardParameter.DESTROY, addAfterTroopCount);

        // ステータス増減を変更
        SetAffectedStatus(ColumnPowerIndex, currentCombatPower, addAfterCombatPower);
        SetAffectedStatus(ColumnMaxHpIndex, currentMaxHp, addAfterMaxHp);
        SetAffectedStatus(ColumnAttackIndex, currentAttack, addAfterAttack);
        SetAffectedStatus(ColumnDestructionIndex, currentDestroy, addAfterDestroy);

        // The button's enabled state follows the amount just shown.
        CheckPressProductButton(productAmount);
    }

    /// <summary>
    /// カラムの情報を更新する
    /// </summary>
    private void SetAffectedStatus(int index, int before, int after)
    {
        // The names come from affectedStatusNameList, which is filled in Show, so this relies on
        // Show having run first.
        affectedStatusColumnList[index].SetData(affectedStatusNameList[index], before, after);
    }

    /// <summary>
    /// リソースの持ち更新時に呼び出す
    /// </summary>
    private void OnResourceUpdated(Solleren.TSS.RPC.ResourceStatus resource)
    {
        // A null resource leaves the mana label as it is.
        if (resource == null)
        {
            return;
        }

        // Mana is evaluated at the game's current time.
        currentManaText.Text = resource.GetCurrentMana(GameModel.Current.Now).ToString();
    }

    /// <summary>
    /// 生産ボタンの押下判定を更新
    /// </summary>
    /// <param name="productNum">生産数</param>
    private void CheckPressProductButton(int productNum)
    {
        // The button is disabled for amounts of 0 or less and enabled otherwise; the flag is
        // written only when it actually differs.
        if (productNum <= 0)
        {
            if (productionButton.controlIsEnabled)
            {
                productionButton.controlIsEnabled = false;
            }
        }
        else
        {
            if (productionButton.controlIsEnabled == false)
            {
                productionButton.controlIsEnabled = true;
            }
        }
    }

    /// <summary>
    /// 配下生産開始確認ダイアログのはいを押した時に実行
    /// デリゲートを通して生産を開始する
    /// </summary>
    private void YesButtonCallBack(string a)
    {
        // Clears the tutorial indicator before production starts.
        SetTutorial(null, Vector3.zero);

        //デリゲートのNullチェック
        if (productButtonDelegate != null)
        {
            // The delegate receives the mana and amount last computed by UpdateProductStatus.
            productButtonDelegate(_requiredMana, ProductAmount);
        }
        // The panel is dismissed and the confirmation dialog closed after the delegate call.
        Hide();
        GameModel.Current.CloseDialog();
    }

    /// <summary>
    /// 配下生産開始確認ダイアログのキャンセルを押した時に実行
    /// </summary>
    private void NoButtonCallBack(string a)
    {
        // Closes only the confirmation; the panel stays open and the decision tutorial is shown
        // again.
        GameModel.Current.CloseDialog();
        SetTutorial(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.DecisionIndicator), new Vector3(42f, -72f, -65f));
    }

    /// <summary>
    /// チュートリアル解説をちょっと遅れてセットする
    /// 遷移アニメーション中にチュートリアルの説明をセットするとアニメーションがおかしくなるので、ちょっと遅らせてセットする
    /// </summary>
    private IEnumerator LateSetTutorial(Tutorial tutorial, Vector3 pos)
    {
        // Waits 0.1 seconds before setting the tutorial.
        yield return new WaitForSeconds(0.1f);
        SetTutorial(tutorial, pos);
    }

    private void SetTutorial(Tutorial tutorial, Vector3 pos)
    {
        // Tutorial changes are forwarded only while the loaded level is "Deck"; in other scenes
        // they are dropped.
        if (Application.loadedLevelName == "Deck")
        {
            if (TroopProductionTutorialChanged != null)
            {
                TroopProductionTutorialChanged(tutorial, pos);
            }
        }
    }

}
