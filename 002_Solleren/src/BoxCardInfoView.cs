/*
 * Shows one box lottery's name and its card count for each rarity. The counts come either from the
 * live box that can be bought now or from the box's master data. Initialize stores the page opener
 * and the master and wires the lineup button. Open activates the object and calls SetParams, so
 * the numbers are read again from GameModel.Current on every open. SetParams depends on Initialize
 * having set boxLotMaster first.
 */
using Solleren.TSS.Models;
using UnityEngine;

public class BoxCardInfoView : MonoBehaviour {
    
    [SerializeField] SpriteText titleText;
    [SerializeField] SpriteText numRareText;
    [SerializeField] SpriteText numSuperRareText;
    [SerializeField] SpriteText numUltraRareText;
    [SerializeField] SpriteText numGeruRareText;
    [SerializeField] UIButton lineupButton;
    [SerializeField] GameObject balloon;
    [SerializeField] SpriteText balloonText;
    BoxLotView.PageOpener pageOpener;
    Solleren.TSS.RPC.BoxLotMaster boxLotMaster;

    public void Initialize(BoxLotView.PageOpener opener, Solleren.TSS.RPC.BoxLotMaster master) {
        pageOpener = opener;
        boxLotMaster = master;
        lineupButton.SetInputDelegate(OnLineupButton);
        balloonText.Text = TermDefinition.Instance.BoxLotDetailBalloonText;
    }

    /// <summary>
    /// When this master's LotType matches the box that can be bought now, the counts come from that
    /// live box and the balloon is shown. Otherwise the master's counts are shown and the balloon
    /// is hidden. For example, a current box of type 120 on a view holding master 110 gives the
    /// master counts and no balloon.
    /// </summary>
    public void SetParams() {
        titleText.Text = boxLotMaster.Name;
        var isCurrentBox = IsCurrentBox();
        if (isCurrentBox) {
            var boxLot = GetCurrentBox();
            numRareText.Text = boxLot.RareCardCount.ToString();
            numSuperRareText.Text = boxLot.SuperRareCardCount.ToString();
            numUltraRareText.Text = boxLot.UltraRareCardCount.ToString();
            numGeruRareText.Text = boxLot.GeruRareCardCount.ToString();
        } else {
            numRareText.Text = boxLotMaster.RareCardCount.ToString();
            numSuperRareText.Text = boxLotMaster.SuperRareCardCount.ToString();
            numUltraRareText.Text = boxLotMaster.UltraRareCardCount.ToString();
            numGeruRareText.Text = boxLotMaster.GeruRareCardCount.ToString();
        }
        balloon.SetActive(isCurrentBox);
    }

    public void Open() {
        Utility.SetActiveRecursively(this.gameObject, true);
        SetParams();
    }
    public void Close() {
        Utility.SetActiveRecursively(this.gameObject, false);
    }

    // ボタン押下：Lineup画面へ遷移
    void OnLineupButton(ref POINTER_INFO ptr) {
        // Only taps act. Other pointer events are ignored, and so is a tap before Initialize has
        // set an opener.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && pageOpener != null) {
            pageOpener.OpenLineup(boxLotMaster.LotType);
        }
    }

    // 現在購入可能なBoxを取得する(存在しない場合はnull)
    Solleren.TSS.RPC.BoxLot GetCurrentBox() {
        // サーバーに送られてくるのは今購入可能な1つのみ
        return GameModel.Current.Lot.LotInfo.BoxLotInfo.BoxLot;
    }

    // 自身の内容が現在購入可能なBoxかどうか
    bool IsCurrentBox() {
        // A null current box never matches, so every view then falls back to master counts.
        var current = GetCurrentBox();
        return (current != null && current.LotType == boxLotMaster.LotType);
    }

}
