/*
 * Shows a ticket name and a count written as x and the number, so 3 gives x3; Open and Close
 * toggle the whole object.
 */
using UnityEngine;

public class GoldLotTicketView : MonoBehaviour
{
    [SerializeField]
    SpriteText ticketName;
    [SerializeField]
    SpriteText ticketCount;

    public void Open()
    {
        Utility.SetActiveRecursively(gameObject, true);
    }
    public void Close()
    {
        Utility.SetActiveRecursively(gameObject, false);
    }

    public void SetParams(string name, int ticketNum)
    {
        this.ticketName.Text = name;
        this.ticketCount.Text = string.Format("x{0}", ticketNum);
    }
}
