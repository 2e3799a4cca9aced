/*
 * Displays one row of a card list as a name and a value, optionally with a unit label. The anchor
 * and position of the value follow a display mode. Both texts are prefixed with a color tag that
 * depends on isHighRarity. Reset, also run on every OnEnable, restores the right anchor and blanks
 * every text.
 */
using Solleren.TSS.Models;
using UnityEngine;
using Solleren.TSS.RPC;

/// <summary>
/// カード情報1行分のViewクラス
/// </summary>
public class CardColumnDetail : MonoBehaviour
{
    [SerializeField]
    private SpriteText cardName;
    [SerializeField]
    private SpriteText cardValue;
    [SerializeField]
    private SpriteText units;

    /// <summary>
    /// Chooses how SetData lays out the value. Rarity and Skill center it, Count right-anchors it
    /// near the row's right edge, and Troops and Skill add a unit label.
    /// </summary>
    public enum SetState
    {
        Rarity, /**<レアリティ表示*/
        Troops, /**<兵力表示*/

        Skill, /**<スキル */
        Count, /**<回数*/
    }

    /// <summary>
    /// Short form that uses the Rarity layout.
    /// </summary>
    public void SetData(string name, string cardRarity, bool isHighRarity)
    {
        this.SetData(name, cardRarity, isHighRarity, SetState.Rarity);
    }

    public void SetData(string name, string cardRarity, bool isHighRarity, SetState state)
    {
        // The same color tag goes on the name, the value and the unit, so the whole row shares one
        // color.
        var rarity = isHighRarity ? "[#FF3C3C]" : "[#FFFFFF]";
        this.cardName.Text = rarity + name;
        this.cardValue.Text = rarity + cardRarity;

        switch (state)
        {
            case SetState.Rarity:
                {
                    this.cardValue.Anchor = SpriteText.Anchor_Pos.Middle_Center;
                }
                break;
            case SetState.Troops:
                {
                    // units may be left unassigned in the prefab. The Unity object check skips it
                    // then.
                    if (this.units)
                    {
                        this.units.Text = rarity + TermDefinition.Instance.CardTroopCount;
                    }
                }
                break;
            case SetState.Skill:
                {
                    this.cardValue.Anchor = SpriteText.Anchor_Pos.Middle_Center;
                    if (this.units)
                    {
                        this.units.Text = rarity + TermDefinition.Instance.Tu;
                    }
                }
                break;
            case SetState.Count:
                {
                    this.cardValue.Anchor = SpriteText.Anchor_Pos.Middle_Right;
                    UISlicedSprite sp = this.GetComponentInChildren<UISlicedSprite>();
                    Vector3 pos = this.cardValue.transform.localPosition;
                    // The value is placed 5 units left of the row's right edge, taken as half the
                    // width of the first sliced sprite found in the children. For a width of 100
                    // that gives x 45.
                    pos.x = sp.width / 2.0f - 5;
                    this.cardValue.transform.localPosition = pos;
                }
                break;
        }
    }

    /// <summary>
    /// 初期化
    /// </summary>
    void OnEnable()
    {
        Reset();
    }

    public void Reset()
    {
        // The right anchor is restored because Rarity, Skill and Count change it.
        this.cardValue.Anchor = SpriteText.Anchor_Pos.Middle_Right;
        this.cardName.Text = string.Empty;
        this.cardValue.Text = string.Empty;

        if (this.units)
        {
            this.units.Text = string.Empty;
        }
    }

}
