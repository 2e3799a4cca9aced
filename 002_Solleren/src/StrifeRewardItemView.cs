/*
 * Displays one reward line: a caption, an item name, a count, and an icon loaded asynchronously
 * from either a reward item texture sheet or a card thumbnail. isLoading records whether an icon
 * request is pending, so that the loading indicator can be restored at frame end after the object
 * is re-enabled. The load callbacks check that this component still exists before touching the
 * sprites.
 */
using System.Collections;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

/// <summary>
/// 戦姫の報酬View(個別)
/// </summary>
public class StrifeRewardItemView : MonoBehaviour
{
    [SerializeField] SpriteText rewardName;
    [SerializeField] SpriteText itemName;
    [SerializeField] SpriteText itemCount;
    [SerializeField] SimpleSprite rewardIconSprite;
    [SerializeField] PackedSprite loadingIcon;
    RewardItem rewardItem;
    bool isLoading = false;

    void OnEnable()
    {
        StartCoroutine(OnFixedEnable());
    }

    /// <summary>
    /// Waits until end of frame before syncing the indicator with isLoading. StartLoadIcon and
    /// StopLoadIcon do nothing while the object is inactive in the hierarchy, so any indicator
    /// change missed then is applied here.
    /// </summary>
    IEnumerator OnFixedEnable()
    {
        yield return new WaitForEndOfFrame();
        if (loadingIcon != null)
        {
            Utility.SetActive(loadingIcon.gameObject, isLoading);
            if (isLoading)
            {
                StartLoadIcon();
            }
            else
            {
                StopLoadIcon();
            }
        }
    }

    public void SetData(RewardItem rewardItem, string rewardName)
    {
        this.rewardItem = rewardItem;
        this.rewardName.Text = rewardName;

        // A null reward shows the no-reward term with an empty count and makes no icon request.
        if (rewardItem == null)
        {
            itemName.Text = TermDefinition.Instance.WarNoReward;
            itemCount.Text = string.Empty;
            return;
        }

        itemName.Text = rewardItem.GetRewardTypesDescription();
        itemCount.Text = string.Format("{0} {1}", TermDefinition.Instance.Cross, rewardItem.Count);

        isLoading = true;
        StartLoadIcon();
        // ImageId takes precedence over CardNumber when both are set.
        if (this.rewardItem.ImageId != null)
        {
            int imageId = int.Parse(rewardItem.ImageId);
            GameModel.Current.AssetLoader.GetRewardItemTexture(tex =>
            {
                if (this != null)
                {
                    StopLoadIcon();
                    isLoading = false;
                    var texture = tex as Texture2D;
                    // Each load assigns a fresh material using the Unlit/Transparent shader, then
                    // the texture and the UV rect from GetImageRect.
                    rewardIconSprite.SetMaterial(new Material(Shader.Find("Unlit/Transparent")));
                    rewardIconSprite.SetTexture(texture);
                    rewardIconSprite.SetUVs(GetImageRect(imageId));
                }
            });
        }
        else if (rewardItem.CardNumber != null)
        {
            CardCharacterMaster char_master =
                GameModel.Current.Master.GetCardMaster((int)rewardItem.CardNumber);
            if (char_master != null)
            {
                // The thumbnail index, derived from the card's character id, supplies both the
                // texture number to load and the UV rect within it; the sprite is sized 32 by 40.
                var thumbnailIndex = new CardThumbnailIndex(char_master.CharacterId);
                GameModel.Current.AssetLoader.GetCardThumbnail(thumbnailIndex.Number, tex =>
                {
                    if (this != null)
                    {
                        StopLoadIcon();
                        isLoading = false;
                        var texture = tex as Texture2D;
                        rewardIconSprite.width = 32;
                        rewardIconSprite.height = 40;
                        rewardIconSprite.SetMaterial(new Material(Shader.Find("Unlit/Transparent")));
                        rewardIconSprite.SetTexture(texture);
                        rewardIconSprite.SetUVs(new Rect(thumbnailIndex.U, thumbnailIndex.V, thumbnailIndex.Width, thumbnailIndex.Height));
                    }
                });
            }
        }
    }

    void StartLoadIcon()
    {
        if (loadingIcon != null && Utility.IsActiveInHierarchy(gameObject))
        {
            Utility.SetActive(loadingIcon.gameObject, true);
            loadingIcon.PlayAnim(0);
        }
    }

    void StopLoadIcon()
    {
        if (loadingIcon != null && Utility.IsActiveInHierarchy(gameObject))
        {
            Utility.SetActive(loadingIcon.gameObject, false);
            loadingIcon.StopAnim();
        }
    }

    /// <summary>
    /// Maps an image id to one cell of a sheet five cells wide, each cell 0.1953125 wide and
    /// 0.15625 high in UV units; for example, id 7 gives column 2 and row 1, so the rect starts at
    /// (0.390625, 0.15625).
    /// </summary>
    Rect GetImageRect(int imageId)
    {
        int imgColumnCount = 5;
        int imgColumnIndex = imageId % imgColumnCount;
        int imgRowIndex = imageId / imgColumnCount;

        float uiImgRowWidth = 0.1953125f;
        float uiImgRowHeight = 0.156250000f;

        return new Rect(uiImgRowWidth * imgColumnIndex, uiImgRowHeight * imgRowIndex, uiImgRowWidth, uiImgRowHeight);
    }
}
