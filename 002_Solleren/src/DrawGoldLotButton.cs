/*
 * Runs the gold lot draw button. It shows either a ticket layout or a count-and-CP label, and
 * disables the button once the drawable limit is used up. Open toggles the ticket group and
 * SetParams fills the texts, both from the same GoldLotInfo and both by the same ticket rule. A
 * tap reads the gold lot type from the model at that moment, and Initialize must have stored the
 * controller first.
 */
using Solleren.TSS.Models;
using UnityEngine;

/// <summary>
/// ゴールド抽選ボタン
/// </summary>
public class DrawGoldLotButton : MonoBehaviour
{
    /// <summary>
    /// 抽選ボタン
    /// </summary>
    [SerializeField]
    CommonUIButton button;

    /// <summary>
    /// チケット用のルート
    /// </summary>
    [SerializeField]
    GameObject ticketRoot;

    /// <summary>
    /// チケットの引ける数のテキスト
    /// </summary>
    [SerializeField]
    SpriteText ticketDrawCount;

    /// <summary>
    /// チケットの名前のテキスト
    /// </summary>
    [SerializeField]
    SpriteText ticketName;

    /// <summary>
    /// ゴールド抽選コスト
    /// </summary>
    [SerializeField]
    SpriteText ticketNeedNum;

    /// <summary>
    /// 抽選制御
    /// </summary>
    LotController controller;

    /// <summary>
    /// 初期化
    /// </summary>
    public void Initialize(LotController controller)
    {
        // The controller stored here is used only by the tap handler.
        this.controller = controller;
        this.button.SetInputDelegate(this.OnDrawGoldLotButton);
    }

    /// <summary>
    /// オープン
    /// </summary>
    public void Open(Solleren.TSS.RPC.GoldLotInfo info)
    {
        // A null info leaves the ticket group as it was.
        if (info != null)
        {
            Utility.SetActiveRecursively(ticketRoot, false);

            // Ticket is nullable, so the group shows only for a value greater than zero; null or 0
            // hides it.
            if (info.Ticket != null && 0 < info.Ticket)
            {
                Utility.SetActiveRecursively(ticketRoot, true);
            }
            else
            {
                Utility.SetActiveRecursively(ticketRoot, false);
            }
        }
    }

    /// <summary>
    /// 閉じる
    /// </summary>
    public void Close()
    {
        Utility.SetActiveRecursively(this.gameObject, false);
    }

    /// <summary>
    /// パラメータセット
    /// </summary>
    public void SetParams(Solleren.TSS.RPC.GoldLotInfo info)
    {
        // The button is re-enabled on every call, so a limit reached earlier does not keep it
        // disabled after a refresh with a limit still available; a null info changes nothing.
        if (info != null)
        {
            // ボタンを押せるようにする
            button.controlIsEnabled = true;

            if (info.Ticket != null && 0 < info.Ticket)
            {
                // The main text is cleared so only the ticket labels carry the information.
                button.Text = string.Empty;
                ticketName.Text = TermDefinition.Instance.GoldLotTicketNameButtonText;
                ticketDrawCount.Text = string.Format(TermDefinition.Instance.Counter, 1);   // 引ける数はいつでも１
                // For example, NeedTicket 5 shows as "x5".
                ticketNeedNum.Text = string.Format("x{0}", info.NeedTicket);
            }
            else
            {
                // A DrawingCardCount of 0 is shown as 1, and the CP cost fills the second
                // placeholder.
                var buttonNum = info.DrawingCardCount != 0 ? info.DrawingCardCount : 1;
                button.Text = string.Format(TermDefinition.Instance.GoldLotButtonText, buttonNum, info.Cost.Cp);
            }

            // 引ける回数がない場合
            if (info.DrawableLimitCount != null)
            {
                // A null limit leaves the button enabled; a limit of 0 or below disables it.
                if (info.DrawableLimitCount.Value < 1)
                {
                    // ボタンを押させない
                    button.controlIsEnabled = false;
                }
            }
        }
    }

    /// <summary>
    /// ゴールドボタン
    /// </summary>
    void OnDrawGoldLotButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The lot type comes from the model's GoldLotInfo at tap time, not from the info
            // passed to SetParams.
            controller.DrawLot(GameModel.Current.Lot.LotInfo.GoldLotInfo.LotType, Solleren.TSS.Models.Lot.LotKind.GoldLot, null);
        }
    }
}
