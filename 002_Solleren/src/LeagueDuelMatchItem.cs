/*
 * One row of the match-order header, showing an order label and a match result; Initialize blanks
 * both and SetParams fills them.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class LeagueDuelMatchItem : MonoBehaviour
{
    // 対戦順番表示
    [SerializeField]
    private SpriteText positionName;

    // 対戦結果
    [SerializeField]
    private SpriteText matchResultText;


    public void Initialize()
    {
        positionName.Text = string.Empty;
        matchResultText.Text = string.Empty;
    }


    public void SetParams(string positionName, string matchResultText)
    {
        this.positionName.Text = positionName;
        this.matchResultText.Text = matchResultText;
    }
}
