/*
 * Shows eight labelled checkboxes, one per ItemType, and keeps their states in PlayerPrefs under
 * the enum names. Start sets each label from TermDefinition with a shared prefix and restores each
 * check from IsCheckStatus. SaveCheckStatus writes every state back as bool text and then saves.
 */
using UnityEngine;

public class ReceiveOption : MonoBehaviour
{
    [SerializeField]
    CheckText GR = null;
    [SerializeField]
    CheckText UR = null;
    [SerializeField]
    CheckText SR = null;
    [SerializeField]
    CheckText R = null;
    [SerializeField]
    CheckText UC = null;
    [SerializeField]
    CheckText Ticket = null;
    [SerializeField]
    CheckText Resource = null;
    [SerializeField]
    CheckText Other = null;

    /// <summary>
    /// The member names double as PlayerPrefs keys, so renaming a member orphans its saved value.
    /// </summary>
    public enum ItemType
    {
        GR = 0,
        UR = 1,
        SR = 2,
        R = 3,
        UC = 4,
        Ticket = 5,
        Resource = 6,
        Other = 7,
    }

    void Start()
    {
        GR.SetText("[#24162A]" + TermDefinition.Instance.GR);
        UR.SetText("[#24162A]" + TermDefinition.Instance.UR);
        SR.SetText("[#24162A]" + TermDefinition.Instance.SR);
        R.SetText("[#24162A]" + TermDefinition.Instance.R);
        UC.SetText("[#24162A]" + TermDefinition.Instance.UC);
        Ticket.SetText("[#24162A]" + TermDefinition.Instance.Ticket);
        Resource.SetText("[#24162A]" + TermDefinition.Instance.Resource);
        Other.SetText("[#24162A]" + TermDefinition.Instance.Other);
        GR.Check = IsCheckStatus(ItemType.GR);
        UR.Check = IsCheckStatus(ItemType.UR);
        SR.Check = IsCheckStatus(ItemType.SR);
        R.Check = IsCheckStatus(ItemType.R);
        UC.Check = IsCheckStatus(ItemType.UC);
        Ticket.Check = IsCheckStatus(ItemType.Ticket);
        Resource.Check = IsCheckStatus(ItemType.Resource);
        Other.Check = IsCheckStatus(ItemType.Other);
    }

    /// <summary>
    /// Values are stored as bool.ToString text such as "True", which bool.Parse in IsCheckStatus
    /// reads back; PlayerPrefs.Save then persists all eight.
    /// </summary>
    public void SaveCheckStatus()
    {
        PlayerPrefs.SetString(ItemType.GR.ToString(), GR.Check.ToString());
        PlayerPrefs.SetString(ItemType.UR.ToString(), UR.Check.ToString());
        PlayerPrefs.SetString(ItemType.SR.ToString(), SR.Check.ToString());
        PlayerPrefs.SetString(ItemType.R.ToString(), R.Check.ToString());
        PlayerPrefs.SetString(ItemType.UC.ToString(), UC.Check.ToString());
        PlayerPrefs.SetString(ItemType.Ticket.ToString(), Ticket.Check.ToString());
        PlayerPrefs.SetString(ItemType.Resource.ToString(), Resource.Check.ToString());
        PlayerPrefs.SetString(ItemType.Other.ToString(), Other.Check.ToString());
        PlayerPrefs.Save();
    }

    public bool IsCheckStatus(ItemType type)
    {
        // A key that was never saved counts as checked, so on first run every box starts ticked.
        if (PlayerPrefs.HasKey(type.ToString()) == true)
        {
            return bool.Parse(PlayerPrefs.GetString(type.ToString()));
        }
        return true;
    }
}
