/*
 * Member row for the league duel order screens. It shows a team member's name, ranking, combat
 * power, leader icon and card thumbnails, and masks rows whose match is decided. The base
 * OrderChangeItemView holds the index and drag settings. SetParams here makes a fixed,
 * non-draggable row, which the opponent view uses, while the drag subclass enables dragging. Card
 * thumbnails load asynchronously through the asset loader and share one material that is loaded on
 * first use.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class LeagueDuelMemberItem : OrderChangeItemView
{
    // メンバー名称表示
    [SerializeField]
    protected SpriteText memberName;

    // メンバーランキング順位表示
    [SerializeField]
    protected SpriteText memberDuelRank;

    // 戦闘力
    [SerializeField]
    protected SpriteText memberCombatPower;

    // リーダーアイコン
    [SerializeField]
    private GameObject leaderIcon;

    // カードサムネイルUI
    [SerializeField]
    protected List<SimpleSprite> cards;

    // マッチ結果表示
    [SerializeField]
    private UISlicedSprite finishedMatchMask;

    /// <summary>
    /// Loaded lazily from Resources by SetCardThumbnail and shared by every card sprite of this
    /// row.
    /// </summary>
    protected Material cardThumbMaterial;

    public SpriteText MemberName
    {
        get { return memberName; }
    }

    public SpriteText MemberDuelRank
    {
        get { return memberDuelRank; }
    }

    public List<SimpleSprite> MemberCards
    {
        get { return cards; }
    }


    public void Initialize()
    {
        if (finishedMatchMask != null)
        {
            Utility.SetActive(finishedMatchMask.gameObject, false);
        }
    }

    /// <summary>
    /// Null drag callbacks and EnabledDrag set to false keep the row fixed in place.
    /// </summary>
    public void SetParams(int index)
    {
        base.SetOrderChangeParams( index, null, null, null );
        EnabledDrag = false;
    }

    // 試合結果確定
    public void FinishedMatch()
    {
        // 順序入替の止める
        BoxCollider boxcollider = this.gameObject.GetComponent<BoxCollider>();
        // Disabling the collider stops the row from taking input, so it can no longer be
        // reordered. A row without a collider or mask is tolerated.
        if (boxcollider != null) boxcollider.enabled = false;

        if (finishedMatchMask != null)
        {
            Utility.SetActive(finishedMatchMask.gameObject, true);
        }
    }

    public void UpdateTeamMember(TeamMember memberData)
    {
        memberName.Text = memberData.Name;
        // A missing ranking is shown as "-" inside the DuelRankOrder format.
        memberDuelRank.Text = string.Format(TermDefinition.Instance.DuelRankOrder, memberData.DuelRanking.HasValue ? memberData.DuelRanking.Value.ToString() : "-");
        memberCombatPower.Text = memberData.CombatPower.ToString();

        // The loop follows the member's card count, so cards must hold at least that many sprites;
        // any extra sprites are left untouched.
        for (int i = 0; i < memberData.CardNumbers.Count; ++i)
        {
            SimpleSprite card = cards[i];
            int cardNumber = memberData.CardNumbers[i];
            SetCardThumbnail(card, cardNumber);
        }
    }

    // カードサムネイルの描画
    private void SetCardThumbnail(SimpleSprite card, int number)
    {
        if ( cardThumbMaterial == null )
        {
            cardThumbMaterial = Resources.Load("Card/Materials/CardThumbnail") as Material;
        }


        CardCharacterMaster cardCharacterMaster = GameModel.Current.Master.GetCardMaster(number);
        CardThumbnailIndex index = new CardThumbnailIndex(cardCharacterMaster.CharacterId);

        PackedSprite loadingIcon = card.GetComponentInChildren<PackedSprite>();
        // The child loading icon stays visible until the texture arrives.
        loadingIcon.Hide(false);
        GameModel.Current.AssetLoader.GetCardThumbnail(index.Number, delegate(Texture tex)
        {
            // The callback can run after this row has been destroyed, and the Unity null check on
            // this skips it in that case.
            if (this != null && cardCharacterMaster.CharacterId == index.CharecterId)
            {
                card.renderer.material = cardThumbMaterial;
                card.renderer.material.mainTexture = tex;
                // The UVs cut the thumbnail's region out of the loaded texture using the index's
                // U, V, Width and Height.
                card.SetUVs(new Rect(index.U, index.V, index.Width, index.Height));
                loadingIcon.Hide(true);
            }
        });
    }

    public void SetLeaderIcon(bool isLeader)
    {
        Utility.SetActiveSelf(leaderIcon, isLeader);
    }
}
