/*
 * Writes one row of a personal ranking list: a caption plus rank and point as plain integers. The
 * RankingEntry overload just forwards Rank and Point, so the entry must not be null.
 */
using Solleren.TSS.RPC;
using UnityEngine;

public class WarInformationPersonalRankingItemView : MonoBehaviour
{
    [SerializeField]
    private SpriteText labelText;
    [SerializeField]
    private SpriteText pointText;
    [SerializeField]
    private SpriteText rankText;
    
    public void SetData(string label, RankingEntry entry)
    {
        SetData(label, entry.Rank, entry.Point);
    }
    
    public void SetData(string label, int rank, int point)
    {
        labelText.Text = label;
        rankText.Text = rank.ToString();
        pointText.Text = point.ToString();
    }
}
