/*
 * Drives the box lottery top screen. It tints the header icon and colours the box name by box
 * type, labels and enables the draw, ream-draw and change-box buttons, fills four per-rarity
 * remaining-card gauges, and loads a banner from an asset bundle chosen by type. Initialize must
 * run before Open, because Open, Close and the handlers dereference the LotController and page
 * opener it stores. Open re-subscribes to the result view's BoxEmptyNotification, refreshes
 * everything from GameModel.Current.Lot.LotInfo.BoxLotInfo, then checks right away whether the box
 * is empty. When it is empty and changes remain, the dialog's OK opens a change-box view that is
 * created once from a prefab and then reused.
 */
using Solleren.TSS.Models;
using Solleren.TSS.Models.Lot;
using Solleren.TSS.RPC;
using UnityEngine;

/// <summary>
/// ボックス抽選トップ画面
/// </summary>
public class BoxLotTopView : MonoBehaviour
{
    /// <summary>
    /// プラチナボックスのアセットバンドル名
    /// </summary>
    const string AssetBundleName_PlatinumBox = "BoxLotto_PlatinumBox";

    /// <summary>
    /// ゴールドボックスのアセットバンドル名
    /// </summary>
    const string AssetBundleName_GoldBox = "BoxLotto_GoldBox";

    /// <summary>
    /// シルバーボックスのアセットバンドル名
    /// </summary>
    const string AssetBundleName_SilverBox = "BoxLotto_SilverBox";

    /// <summary>
    /// プラチナボックスカラーコード
    /// </summary>
    const string platinumBoxColorCode = "[#ffffff]";

    /// <summary>
    /// ゴールドボックスカラーコード
    /// </summary>
    const string goldBoxColorCode = "[#f9f182]";

    /// <summary>
    /// シルバーボックスカラーコード
    /// </summary>
    const string silverBoxColorCode = "[#c6c6c6]";

    /// <summary>
    /// ラインナップ画像
    /// </summary>
    [SerializeField]
    AssetBundleSprite imageSprite;

    /// <summary>
    /// ボックス名
    /// </summary>
    [SerializeField]
    SpriteText boxLotName;

    /// <summary>
    /// ヘッダーアイコン
    /// </summary>
    [SerializeField]
    SimpleSprite headerIcon;

    /// <summary>
    /// 残りカードラベル
    /// </summary>
    [SerializeField]
    SpriteText remainingCardLabel;

    /// <summary>
    /// 全部引くボタン
    /// </summary>
    [SerializeField]
    UIButton drawButton;

    /// <summary>
    /// セミフルボタン
    /// </summary>
    [SerializeField]
    UIButton reamDrawButton;

    /// <summary>
    /// ボックスの切り替えボタン
    /// </summary>
    [SerializeField]
    UIButton changeBoxButton;

    /// <summary>
    /// ラインナップボタン
    /// </summary>
    [SerializeField]
    UIButton lineupButton;

    /// <summary>
    /// レア残りカードビュー
    /// </summary>
    [SerializeField]
    RemainingCardView remainRare;

    /// <summary>
    /// スーパーレア残りカードビュー
    /// </summary>
    [SerializeField]
    RemainingCardView remainSuperRare;

    /// <summary>
    /// ウルトラレア残りカードビュー
    /// </summary>
    [SerializeField]
    RemainingCardView remainUltraRare;

    /// <summary>
    /// 限定レア残りカードビュー
    /// </summary>
    [SerializeField]
    RemainingCardView remainGeruRare;

    /// <summary>
    /// ボックス絞りの切り替え表示のプレハブ
    /// </summary>
    [SerializeField]
    GameObject boxLotChangeViewPrefab;

    /// <summary>
    /// ページオープン
    /// </summary>
    BoxLotView.PageOpener pageOpener;

    /// <summary>
    /// 初期化フラグ取得
    /// </summary>
    public bool Initialized { get; private set; }

    /// <summary>
    /// 抽選手続制御
    /// </summary>
    LotController lotController;

    /// <summary>
    /// ボックス絞りの切り替え表示
    /// </summary>
    private BoxLotChangeView boxLotChangeView;

    /// <summary>
    /// Unity's Color takes 0–1 floats, so each channel is written over 255. SetLotName applies the
    /// matching colour to headerIcon for the platinum, gold and silver types.
    /// </summary>
    readonly Color platinumBoxIconColor = new Color(255f / 255f, 255f / 255f, 255f / 255f);
    readonly Color goldBoxIconColor = new Color(255f / 255f, 252f / 255f, 162f / 255f);
    readonly Color silverBoxIconColor = new Color(210f / 255f, 210f / 255f, 210f / 255f);

    /// <summary>
    /// 起動時
    /// </summary>
    private void Awake()
    {
        // Stays false until Initialize has stored the controller and page opener and wired the
        // buttons.
        this.Initialized = false;
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Initialize(BoxLotView.PageOpener opener, LotController controller)
    {
        // Open, Close and both draw handlers go through this reference, so calling any of them
        // before Initialize throws a NullReferenceException.
        this.lotController = controller;
        // Each handler acts only on a TAP event and ignores other pointer events.
        this.drawButton.SetInputDelegate(this.OnDrawButton);
        this.reamDrawButton.SetInputDelegate(this.OnReamDrawButton);
        this.changeBoxButton.SetInputDelegate(this.OnChangeBoxButton);
        this.lineupButton.SetInputDelegate(this.OnLineupButton);
        this.pageOpener = opener;
        // The label text is set once here and is not refreshed by SetParams.
        this.remainingCardLabel.Text = TermDefinition.Instance.RemainingCardCount;
        this.Initialized = true;
    }

    /// <summary>
    /// 開く
    /// </summary>
    public void Open()
    {
        // The whole hierarchy is activated, and then the change view, if it was created earlier,
        // is hidden again so the screen reopens without it on top.
        Utility.SetActiveRecursively(this.gameObject, true);

        if (this.boxLotChangeView != null)
        {
            Utility.SetActiveSelf(this.boxLotChangeView.gameObject, false);
        }

        // Removing the handler before adding it keeps a single subscription even if Open runs
        // twice without Close, since removing an absent handler from a C# event does nothing.
        this.lotController.LotResultView.BoxEmptyNotification -= ShowBoxEmptyDialog;
        this.lotController.LotResultView.BoxEmptyNotification += ShowBoxEmptyDialog;

        // Labels and buttons are refreshed before the empty check, so a dialog opens over
        // up-to-date values.
        this.SetParams();
        // The check runs immediately on open, so an already-empty box prompts the user without
        // waiting for a notification.
        this.ShowBoxEmptyDialog();
    }

    /// <summary>
    /// 閉じる
    /// </summary>
    public void Close()
    {
        // Unsubscribing here stops result-view notifications from popping the empty dialog while
        // this screen is closed.
        this.lotController.LotResultView.BoxEmptyNotification -= ShowBoxEmptyDialog;
        Utility.SetActiveRecursively(this.gameObject, false);
    }

    /// <summary>
    /// 引くボタン
    /// </summary>
    void OnDrawButton(ref POINTER_INFO ptr)
    {
        // Box info is read from the model at tap time, so the draw uses the current LotType and
        // not a cached one.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            var boxLot = GameModel.Current.Lot.LotInfo.BoxLotInfo;
            // The third argument is passed as null, and the page opener is forwarded to the
            // controller.
            this.lotController.DrawBoxLot(boxLot.BoxLot.LotType, Solleren.TSS.Models.Lot.LotKind.BoxLot, null, this.pageOpener);
        }
    }

    /// <summary>
    /// 全部引くボタン
    /// </summary>
    void OnReamDrawButton(ref POINTER_INFO ptr)
    {
        // Same flow as OnDrawButton, but it draws with ReamLotType.
        if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
        {
            var boxLot = GameModel.Current.Lot.LotInfo.BoxLotInfo;
            this.lotController.DrawBoxLot(boxLot.BoxLot.ReamLotType, Solleren.TSS.Models.Lot.LotKind.BoxLot, null, this.pageOpener);
        }
    }

    /// <summary>
    /// ボックスの切り替えボタン
    /// </summary>
    void OnChangeBoxButton(ref POINTER_INFO ptr)
    {
        // The same change view is used here and by the OK button of the empty-box dialog.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            this.ShowChangingBoxDialog();
        }
    }

    /// <summary>
    /// ラインナップボタン
    /// </summary>
    void OnLineupButton(ref POINTER_INFO ptr)
    {
        // A tap is ignored when Initialize was given no page opener.
        if ((ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) && (this.pageOpener != null))
        {
            this.pageOpener.OpenLineup();
        }
    }

    /// <summary>
    /// ボックスが空になった時、出すダイアログ
    /// </summary>
    void ShowBoxEmptyDialog()
    {
        var model = GameModel.Current.Lot;
        var boxLot = model.LotInfo.BoxLotInfo;

        // The dialog appears only when the box exists, holds zero cards and at least one change
        // remains. For example, CardCount 0 with BoxChangeCount 2 shows it, while BoxChangeCount 0
        // shows nothing.
        if (boxLot.BoxLot != null && boxLot.BoxLot.CardCount == 0 && 0 < boxLot.BoxChangeCount)
        {
            // The remaining change count fills the term's placeholder, and a colour-tagged
            // notification is appended after a blank line.
            var message = string.Format(TermDefinition.Instance.BoxLotEmptyDialog, boxLot.BoxChangeCount);
            message += "\n\n[#FF3C3C]" + TermDefinition.Instance.BoxLotBoxEmptyNotification;
            // OK closes the dialog first and then opens the change-box view, so the two are never
            // shown together.
            GameModel.Current.ShowDialog(message, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Ok, (str) =>
            {
                GameModel.Current.CloseDialog();
                this.ShowChangingBoxDialog();
            }, null), null);
        }
    }

    /// <summary>
    /// 絞りを変える選択肢
    /// </summary>
    void ShowChangingBoxDialog()
    {
        var boxLot = GameModel.Current.Lot.LotInfo.BoxLotInfo;

        // Created on first use as a component of an instance of the prefab, then reused on later
        // calls.
        if (this.boxLotChangeView == null)
        {
            this.boxLotChangeView = Utility.InstantiateGetComponent<BoxLotChangeView>(gameObject, this.boxLotChangeViewPrefab);
        }

        // This dereferences pageOpener, and OpenChangingBox is handed to the view as the callback
        // for the chosen box.
        this.boxLotChangeView.Open();
        this.boxLotChangeView.SetParams(boxLot, this.pageOpener.OpenChangingBox);
    }

    /// <summary>
    /// ボックス名、ヘッダーアイコンの色セット
    /// </summary>
    /// <param name="boxLotType">ボックスのタイプ</param>
    void SetLotName(int boxLotType)
    {
        var master = Solleren.TSS.Models.GameModel.Current.Master;
        // The master record is fetched before the switch, and any type other than the three cases
        // leaves the name and icon as they were.
        var master_boxLot = master.GetBoxLotMaster(boxLotType);

        switch ((BoxLotType)boxLotType)
        {
            case BoxLotType.PlatinumBoxLot: // プラチナボックス
                headerIcon.SetColor(platinumBoxIconColor);
                // The colour code is a markup tag placed in front of the master name.
                boxLotName.Text = platinumBoxColorCode + master_boxLot.Name;
                break;
            case BoxLotType.GoldBoxLot: // ゴールドボックス
                headerIcon.SetColor(goldBoxIconColor);
                boxLotName.Text = goldBoxColorCode + master_boxLot.Name;
                break;
            case BoxLotType.SilverBoxLot: // シルバーボックス
                headerIcon.SetColor(silverBoxIconColor);
                boxLotName.Text = silverBoxColorCode + master_boxLot.Name;
                break;
        }
    }

    /// <summary>
    /// パラメータ設定
    /// </summary>
    public void SetParams()
    {
        var boxLotInfo = Solleren.TSS.Models.GameModel.Current.Lot.LotInfo.BoxLotInfo;
        var boxLot = boxLotInfo.BoxLot;

        // With no BoxLot nothing on the screen is touched, so the previous values stay visible.
        if (boxLot == null) return;

        var changeCount = boxLotInfo.BoxChangeCount;
        // canLot enables both draw buttons. canChange enables the change button only for a
        // positive count; for example, 3 enables it and shows 3 in its label, while 0 disables it.
        var canLot = !boxLot.IsEmpty();
        var canChange = changeCount > 0;

        // ボックス名、ヘッダーアイコンの色セット
        this.SetLotName(boxLot.LotType);

        // 引くボタン
        this.drawButton.Text = boxLot.GetDrawButtonText();

        // 残り全部ボタン
        this.reamDrawButton.Text = boxLot.GetReamDrawButtonText();

        // 箱の絞り変更ボタン
        this.changeBoxButton.Text = string.Format(TermDefinition.Instance.ChangeBoxLot, changeCount);

        // ボックスが空の時ボタンを押せないようにする
        drawButton.controlIsEnabled = canLot;

        // ボックスが空の時ボタンを押せないようにする
        reamDrawButton.controlIsEnabled = canLot;

        // 可変可能回数が０の時ボタンを押せないようにする
        changeBoxButton.controlIsEnabled = canChange;

        // レアごとの沢山引く時に残るカード数
        this.remainRare.SetParams(Rarity.Rare, boxLot.RareCardCount, boxLot.RareCards.Count);
        // Each rarity view gets its remaining count and the size of that rarity's card list as the
        // maximum, and these two set the gauge width.
        this.remainSuperRare.SetParams(Rarity.SuperRare, boxLot.SuperRareCardCount, boxLot.SuperRareCards.Count);
        this.remainUltraRare.SetParams(Rarity.UltraRare, boxLot.UltraRareCardCount, boxLot.UltraRareCards.Count);
        this.remainGeruRare.SetParams(Rarity.GeruRare, boxLot.GeruRareCardCount, boxLot.GeruRareCards.Count);

        // The banner bundle follows LotType, and ImageUrl names the image inside it.
        this.LoadImage(boxLot.LotType, boxLot.ImageUrl);
    }

    /// <summary>
    /// かいくじ情報の画像（バナー部分）
    /// </summary>
    /// <param name="type">ボックスのタイプ</param>
    public void LoadImage(int type, string imageName)
    {
        // The bundle name is chosen from the box type.
        var bundleName = string.Empty;
        switch ((BoxLotType)type)
        {
            // プラチナボックス
            case BoxLotType.PlatinumBoxLot:
                bundleName = AssetBundleName_PlatinumBox;
                break;
            // ゴールドボックス
            case BoxLotType.GoldBoxLot:
                bundleName = AssetBundleName_GoldBox;
                break;
            // シルバーボックス
            case BoxLotType.SilverBoxLot:
                bundleName = AssetBundleName_SilverBox;
                break;
            default:
                // An unknown type logs an error and returns without loading, so the previous
                // banner stays.
                UnityEngine.Debug.LogError("AssetBundle NotFound. Unknown BoxLotType...");
                return;
        }

        // The null third argument is passed through unchanged.
        this.imageSprite.LoadImage(bundleName, imageName, null);
    }
}
