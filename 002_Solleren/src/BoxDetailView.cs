/*
 * Drives the box lottery explanation page, which is either in a first-time state or shows the box
 * currently set. Initialize hands each box master to one of three card-info views, wires both
 * buttons and sets the fixed labels. Initialize must run first; it flips Initialized to true,
 * which Awake resets to false. Open activates the page and opens all three card-info views so each
 * refreshes its counts. SetParams then reads the current box from GameModel.Current. Button taps
 * are routed back through the page opener.
 */
using System.Collections.Generic;

using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using UniRx;
using UnityEngine;

/// <summary>
/// 説明画面
/// </summary>
public class BoxDetailView : MonoBehaviour {

    [SerializeField] CommonUIButton boxSelectionButton;     // Box選択ボタン
    [SerializeField] CommonUIButton backButton;             // 戻るボタン
    [SerializeField] BoxCardInfoView silverBoxContent;      // 各Boxのカード内容表示領域
    [SerializeField] BoxCardInfoView goldBoxContent;
    [SerializeField] BoxCardInfoView platinumBoxContent;
    [SerializeField] SpriteText message;                    // 勇者の...Boxです/説明メッセージ
    [SerializeField] GameObject currentBoxLot;              // 現在設定のBoxを表示する場所
    [SerializeField] SpriteText currentBoxLotLabel;         // 現在設定のBox/ラベル
    [SerializeField] SpriteText currentBoxLotName;          // 現在設定のBox/Box名

    BoxLotView.PageOpener pageOpener;

    public bool Initialized { get; private set; }
    void Awake() {
        Initialized = false;
    }

    public void Initialize(BoxLotView.PageOpener opener) {
        pageOpener = opener;
        boxSelectionButton.SetInputDelegate(OnSelectBoxStart);
        backButton.SetInputDelegate(OnBackButton);

        // 各BOXコンテンツ初期化
        var boxList = new Dictionary<int, BoxCardInfoView>{
                {110, silverBoxContent},
                {120, goldBoxContent},
                {130, platinumBoxContent},
            };
        var masters = GameModel.Current.Master.BoxLots.Data;
        foreach (var item in masters) {
            var boxView = boxList[item.LotType];
            boxView.Initialize(opener, item);
        }
        currentBoxLotLabel.Text = TermDefinition.Instance.BoxLotDetailCurrentBoxLot;
        boxSelectionButton.Text = TermDefinition.Instance.BoxLotDetailBoxSelectionButton;
        backButton.Text = TermDefinition.Instance.GoToBoxLot;
        Initialized = true;
    }

    public void Open() {
        Utility.SetActiveRecursively(this.gameObject, true);
        silverBoxContent.Open();
        goldBoxContent.Open();
        platinumBoxContent.Open();
        SetParams();
    }

    public void SetParams() {
        BoxLot boxLot = GameModel.Current.Lot.LotInfo.BoxLotInfo.BoxLot;

        // With no box set yet, the selection button is visible and the current-box area hidden;
        // with a box set it is the reverse.
        this.boxSelectionButton.gameObject.SetActive(boxLot == null);
        this.currentBoxLot.SetActive(boxLot != null);

        // Without a box, the back button is hidden and the first-time message shows. With one, the
        // back button, the normal message and the box's master name are shown.
        if (boxLot == null) {
            this.backButton.gameObject.SetActive(false);
            this.message.Text = TermDefinition.Instance.BoxLotDetailFirstMessage;
        } else {
            this.backButton.gameObject.SetActive(true);
            this.message.Text = TermDefinition.Instance.BoxLotDetailNormalMessage;
            var master = GameModel.Current.Master.GetBoxLotMaster(boxLot.LotType);
            currentBoxLotName.Text = master.Name;
        }
    }

    public void Close() {
        Utility.SetActiveRecursively(this.gameObject, false);
    }

    void OnSelectBoxStart(ref POINTER_INFO ptr) {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && pageOpener != null) {
            pageOpener.OpenChangingBox();
        }
    }

    void OnBackButton(ref POINTER_INFO ptr) {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && pageOpener != null) {
            pageOpener.OpenTop();
        }
    }
}
