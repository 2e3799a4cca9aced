/*
 * Own-team member row that can be dragged to swap order: SetParams passes the row index and the
 * owner's drag callbacks to the base order-change item and turns dragging on.
 */
using UnityEngine;
using System;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class LeagueDuelMemberDragItem : LeagueDuelMemberItem
{
    public void SetParams(int index, Func<bool> getDragState, Action onDragStart, Action<int?, int?> onDragFinish)
    {
        // onDragFinish receives two nullable indices, and the team view swaps rows only when both
        // have values.
        base.SetOrderChangeParams( index, getDragState, onDragStart, onDragFinish );
        EnabledDrag = true;
    }

    // 順序変更要素の入力受付無効
    public void DisableOrderChange()
    {
        // Unlike FinishedMatch in the base class, this does not check the collider for null, so
        // the row's object must carry a BoxCollider. Disabling it stops the row from taking input.
        BoxCollider boxCollider = this.gameObject.GetComponent<BoxCollider>();
        boxCollider.enabled = false;
    }

    // カードサムネイルの描画
    private void SetCardThumbnail(SimpleSprite card, int number)
    {
        if (cardThumbMaterial == null)
        {
            cardThumbMaterial = Resources.Load("Card/Materials/CardThumbnail") as Material;
        }


        CardCharacterMaster cardCharacterMaster = GameModel.Current.Master.GetCardMaster(number);
        CardThumbnailIndex index = new CardThumbnailIndex(cardCharacterMaster.CharacterId);

        PackedSprite loadingIcon = card.GetComponentInChildren<PackedSprite>();
        loadingIcon.Hide(false);
        GameModel.Current.AssetLoader.GetCardThumbnail(index.Number, delegate(Texture tex)
        {
            if (this != null && cardCharacterMaster.CharacterId == index.CharecterId)
            {
                card.renderer.material = cardThumbMaterial;
                card.renderer.material.mainTexture = tex;
                card.SetUVs(new Rect(index.U, index.V, index.Width, index.Height));
                loadingIcon.Hide(true);
            }
        });
    }
}
