/*
 * Confirmation dialog for changing the box lottery box. SetParams fills the confirm and warning
 * lines, the remaining change count and the four rarity card counts from a BoxLotInfo. It also
 * stores the callback and wires the accept and decline buttons. Accepting runs the stored callback
 * and then closes; decline and the panel's close button only close. Start sets the panel title and
 * the close button separately from SetParams, and Open and Close only toggle the hierarchy.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class BoxLotChangeView : MonoBehaviour {
    [SerializeField]
    private SpriteText confirmText;
    [SerializeField]
    private SpriteText warningText;
    [SerializeField]
    private TextPairView changeBoxLimitCountColumn;
    [SerializeField]
    private CommonPanelBackground background;
    [SerializeField]
    private SpriteText bottomColumnDescriptionText;
    [SerializeField]
    private TextPairView rareCardColumn;
    [SerializeField]
    private TextPairView superRareCardColumn;
    [SerializeField]
    private TextPairView ultraRareCardColumn;
    [SerializeField]
    private TextPairView geruRareCardColumn;
    [SerializeField]
    private CommonUIButton changeBoxButton;
    [SerializeField]
    private CommonUIButton declineButton;

    /// <summary>
    /// Set only by SetParams. OnChangeBoxButton calls it without a null check, so SetParams must
    /// have run with a non-null action before the accept button is tapped.
    /// </summary>
    private System.Action OnChangeBoxAction;

    void Start() {
        this.background.Title = TermDefinition.Instance.BoxLotChangeDialog;
        this.background.CloseButton.SetInputDelegate(this.OnCloseButton);
    }

    public void SetParams(BoxLotInfo boxInfo, System.Action onChangeBoxBtn) {
        var boxLot = boxInfo.BoxLot;
        this.OnChangeBoxAction = onChangeBoxBtn;
        this.confirmText.Text = this.MakeConfirmText(boxLot);
        this.warningText.Text = this.MakeWarningText(boxLot);
        string heading = TermDefinition.Instance.BoxLotChangeBoxDialogUseLimitCountDescriptionText;
        // The change count comes from the info object, not from the box lot.
        string text = boxInfo.BoxChangeCount.ToString();
        this.changeBoxLimitCountColumn.SetParams(heading, text);
        this.bottomColumnDescriptionText.Text = TermDefinition.Instance.BoxLotChangeBoxDialogLimitCardCountDescriptionText;
        this.rareCardColumn.SetParams(TermDefinition.Instance.RarityRare, this.GetCardCountText(boxLot.RareCardCount));
        this.superRareCardColumn.SetParams(TermDefinition.Instance.RaritySuperRare, this.GetCardCountText(boxLot.SuperRareCardCount));
        this.ultraRareCardColumn.SetParams(TermDefinition.Instance.RarityUltraRare, this.GetCardCountText(boxLot.UltraRareCardCount));
        this.geruRareCardColumn.SetParams(TermDefinition.Instance.RarityGeruRare, this.GetCardCountText(boxLot.GeruRareCardCount));
        this.changeBoxButton.Text = TermDefinition.Instance.Accept;
        this.changeBoxButton.SetInputDelegate(this.OnChangeBoxButton);
        this.declineButton.Text = TermDefinition.Instance.Decline;
        this.declineButton.SetInputDelegate(this.OnCloseButton);
    }

    /// <summary>
    /// CardCount is used as a format string with the count as its only argument.
    /// </summary>
    private string GetCardCountText(int cardCount) {
        return string.Format(TermDefinition.Instance.CardCount, cardCount);
    }

    public void Open() {
        Utility.SetActiveRecursively(this.gameObject, true);
    }

    public void Close() {
        Utility.SetActiveRecursively(this.gameObject, false);
    }

    private void OnCloseButton(ref POINTER_INFO ptr) {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            this.Close();
        }
    }

    private void OnChangeBoxButton(ref POINTER_INFO ptr) {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            // The callback runs before Close, so it still sees the dialog active. If it throws,
            // the dialog stays open.
            this.OnChangeBoxAction();
            this.Close();
        }
    }

    /// <summary>
    /// 表示されるConfirmTextを作る
    /// </summary>
    /// <returns>The confirm text.</returns>
    string MakeConfirmText(BoxLot boxLot) {
        // Each line starts with a color tag so the rich text renders it in that color.
        string confirmText = "[#24162A]" + TermDefinition.Instance.BoxLotConfirmChange;
        // The extra rarity warning line is added only when the box still has cards and its LotType
        // is 120 or 130. An empty box, or type 110, gives the single confirm line. A non-empty
        // type-130 box adds a second line naming the box through boxLot.Master.Name.
        if (!boxLot.IsEmpty()) {
            if (boxLot.LotType == 120 || boxLot.LotType == 130) {
                string boxName = boxLot.Master.Name;
                confirmText += "\n[#FF3C3C]" + string.Format(TermDefinition.Instance.WarningSelectionBoxRarity, boxName);
            }
        }
        return confirmText;
    }

    /// <summary>
    /// 表示される警告文を作る
    /// </summary>
    /// <returns>The warning text.</returns>
    string MakeWarningText(BoxLot boxLot) {
        string warningText = "[#FF3C3C]";
        // Always one colored line: the empty notification when the box has no cards, otherwise the
        // not-empty message.
        if (boxLot.IsEmpty()) {
            warningText += TermDefinition.Instance.BoxLotBoxEmptyNotification;
        } else {
            warningText += TermDefinition.Instance.BoxLotBoxNotEmptyMessage;
        }
        return warningText;
    }
}
