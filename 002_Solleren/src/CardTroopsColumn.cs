/*
 * Shows one row with a card name and its troop count followed by the troop unit term, such as
 * "1200" plus the term. Reset blanks both texts.
 */
using UnityEngine;

/// <summary>
/// 基本合成演出での兵力の構成Viewクラス
/// </summary>
public class CardTroopsColumn : MonoBehaviour
{
    [SerializeField]
    private SpriteText cardName;
    [SerializeField]
    private SpriteText troops;

    void Start()
    {

    }

    public void SetData(string name, int troopsNum)
    {
        Debug.Log("Carddddd" + name);
        this.cardName.Text = name;
        this.troops.Text = troopsNum.ToString() + TermDefinition.Instance.CardTroopCount;
    }

    public void Reset()
    {
        this.cardName.Text = string.Empty;
        this.troops.Text = string.Empty;
    }

}
