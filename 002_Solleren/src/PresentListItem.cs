/*
 * Shows one present as a list row: its image or card thumbnail, name, dates, count, rarity and
 * ability. Taps on the card and receive buttons go to the callbacks given by SetData. SetData
 * fills every field and starts loading the texture asynchronously. StartLoadIcon and StopLoadIcon
 * do nothing while the row is inactive, so the loading state is also kept in IsLoading. When the
 * row is re-enabled, OnEnable restores the loading icon after the frame ends, and once data exists
 * it also reapplies the rarity and ability visibility.
 */
using System;
using System.Collections;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class PresentListItem : MonoBehaviour
{
    [SerializeField]
    private UIButton cardButton;
    [SerializeField]
    private UIButton receiveButton;
    [SerializeField]
    private SpriteText title;
    [SerializeField]
    private SpriteText distributeDate;
    [SerializeField]
    private SpriteText distributeReason;
    [SerializeField]
    private SpriteText receiveLimitDate;
    [SerializeField]
    private SpriteText count;
    [SerializeField]
    private SimpleSprite PresentImage;
    [SerializeField]
    private PackedSprite loadingIcon;
    [SerializeField]
    private RarityIconSpriteView rarityIcon;
    [SerializeField]
    private SimpleSprite abilityRank;
    [SerializeField]
    private SpriteText abilityEffect;
    [SerializeField]
    private SpriteText abilityHeader;
    private PresentItem presentItem;
    private CardCharacterMaster cardMaster;
    private CardAbilityMaster abilityMaster;
    private Action<PresentItem> receiveButtonCallBack;
    private Action<int, int?> cardInfoButtonCallBack;
    /// <summary>
    /// True while a texture request is pending, so the icon can be restored by OnFixedEnable after
    /// the row becomes active again.
    /// </summary>
    private bool IsLoading = false;
    /// <summary>
    /// Set only at the end of SetData, so OnEnable leaves visibility alone for a row that has never
    /// been filled.
    /// </summary>
    private bool IsInitialize = false;

    public void Start()
    {
        cardButton.SetInputDelegate(OnCardButton);
        receiveButton.SetInputDelegate(OnReceiveButton);
        receiveButton.Text = TermDefinition.Instance.Receive;
    }

    void OnEnable()
    {
        // The icon update is deferred to the end of the frame by the coroutine below.
        StartCoroutine(OnFixedEnable());

        if (IsInitialize)
        {
            if (cardMaster != null)
            {
                Utility.SetActiveRecursively(rarityIcon.gameObject, true);
            }
            else
            {
                Utility.SetActiveRecursively(rarityIcon.gameObject, false);
            }

            // Ability parts are visible only for a known card that also carries an ability id.
            if (cardMaster == null || presentItem.AbilityId == null)
            {
                VisibleAbilityData(false);
            }
            else
            {
                VisibleAbilityData(true);
            }
        }
    }

    IEnumerator OnFixedEnable()
    {
        yield return new WaitForEndOfFrame();

        if (loadingIcon != null)
        {
            Utility.SetActive(loadingIcon.gameObject, IsLoading);

            if (IsLoading)
            {
                StartLoadIcon();
            }
            else
            {
                StopLoadIcon();
            }
        }
    }

    /// <summary>
    /// Pooled rows receive this call again for other presents, so every field is overwritten rather
    /// than added to.
    /// </summary>
    public void SetData(PresentItem presentItem, Action<PresentItem> receiveButtonCallBack, Action<int, int?> cardInfoButtonCallBack)
    {
        this.presentItem = presentItem;
        IsLoading = true;
        StartLoadIcon();

        // An ImageId takes precedence, and a card thumbnail is loaded only when there is none.
        if(this.presentItem.ImageId != null) //画像を表示する場合は、presentItem.ImageIdを参照する。それ以外は、カードサムネイルを表示
        {
            GameModel.Current.AssetLoader.GetTexture("PresentIcon", tex =>
            {
                // Unity reports a destroyed object as null, so this skips the update if the row
                // was destroyed before the texture arrived.
                if (this != null)
                {
                    StopLoadIcon();
                    Texture2D loadedTexture = tex as Texture2D;
                    // A present icon is drawn at 50 by 40, while a card thumbnail below is drawn
                    // at 32 by 40.
                    PresentImage.width  = 50.0f;            
                    PresentImage.height = 40.0f;
                    PresentImage.SetMaterial(new Material(Shader.Find("Unlit/Transparent")));
                    PresentImage.SetTexture(loadedTexture);
                    // ImageId must be a numeric string; int.Parse throws on anything else.
                    PresentImage.SetUVs(GetImageRect(int.Parse(presentItem.ImageId)));
                    PresentImage.GetComponent<Renderer>().enabled = true;
                    IsLoading = false;
                }
            });
        }
        else if (this.presentItem.CardNumber != null)
        {
            cardMaster = GameModel.Current.Master.GetCardMaster(this.presentItem.CardNumber.Value);
            if (cardMaster != null)
            {
                CardThumbnailIndex id = new CardThumbnailIndex(cardMaster.CharacterId);//他のダイアログとかと共有しているのでこの方法でとっています。
                GameModel.Current.AssetLoader.GetCardThumbnail(id.Number, tex =>
                {
                    if (this != null)
                    {
                        StopLoadIcon();
                        IsLoading = false;
                        Texture2D loadedTexture = tex as Texture2D;
                        PresentImage.width = 32;
                        PresentImage.height = 40;
                        PresentImage.SetMaterial(new Material(Shader.Find("Unlit/Transparent")));
                        PresentImage.SetTexture(loadedTexture);
                        PresentImage.SetUVs(new Rect(id.U, id.V, id.Width, id.Height));
                        PresentImage.GetComponent<Renderer>().enabled = true;
                    }
                });
            }
        }

        // When there is nothing to load (no ImageId and no known card), the spinner is stopped and
        // the image renderer hidden, so a reused row shows no stale picture.
        if (this.presentItem.ImageId == null && (this.presentItem.CardNumber == null || cardMaster == null))
        {
            StopLoadIcon();
            IsLoading = false;
            PresentImage.GetComponent<Renderer>().enabled = false;
        }

        title.Text = this.presentItem.PresentName;
        receiveLimitDate.Text = this.presentItem.ReceiveLimitText;

        // DistributeDate is parsed with the current culture and shown as month/day without leading
        // zeros, followed by 24-hour time.
        DateTime dCal = DateTime.Parse(this.presentItem.DistributeDate);
        distributeDate.Text = dCal.ToString("M/d HH:mm");
        distributeReason.Text = this.presentItem.DistributeReason;
        if (this.presentItem.DistributeCount.HasValue)
        {
            count.Text = this.presentItem.DistributeCount.Value.ToString();
        }
        else
        {
            count.Text = string.Empty;
        }

        // Looked up again for every present, with -1 when there is no card number, so a row reused
        // for a non-card present loses the previous card's master.
        cardMaster = GameModel.Current.Master.GetCardMaster(presentItem.CardNumber.HasValue ? presentItem.CardNumber.Value : -1);
        if (cardMaster != null)
        {
            Utility.SetActiveRecursively(rarityIcon.gameObject, true);
            rarityIcon.Rarity = cardMaster.Rarity;

            SetAbilityData(presentItem.AbilityId);
            if (presentItem.AbilityId != null)
            {
                VisibleAbilityData(true);
            }
            else
            {
                VisibleAbilityData(false);
            }
        }
        else
        {
            // Cleared so that VisibleAbilityData also hides the rank icon.
            abilityMaster = null;
            VisibleAbilityData(false);
            Utility.SetActiveRecursively(rarityIcon.gameObject, false);
        }
        this.receiveButtonCallBack = receiveButtonCallBack;
        this.cardInfoButtonCallBack = cardInfoButtonCallBack;

        IsInitialize = true;
    }

    private void StartLoadIcon()
    {
        // Only acts while the row is active in the hierarchy.
        if (loadingIcon != null && Utility.IsActiveInHierarchy(gameObject))
        {
            Utility.SetActive(loadingIcon.gameObject, true);
            loadingIcon.PlayAnim(0);
        }
    }

    private void StopLoadIcon()
    {
        if (loadingIcon != null && Utility.IsActiveInHierarchy(gameObject))
        {
            Utility.SetActive(loadingIcon.gameObject, false);
            loadingIcon.StopAnim();
        }
    }

    /// <summary>
    /// ImageIdから画像に付与されているrectを取得。
    /// </summary>
    /// <param name="imageId"></param>
    /// <returns></returns>
    private Rect GetImageRect(int imageId)
    {
        int rate = 5;                                                  //1列に表示されているPresentImageの枚数
        int remainder = imageId % rate;                                //表示したい場所が何列目か
        int quotient = imageId / rate;                                 //表示したい場所が何行目か
        float eachwidth  = 0.1953125f;
        float eachheight = 0.15625f;
        // Example: imageId 7 gives remainder 2 and quotient 1, a rect two cell widths across and
        // one cell height down.
        return new Rect(eachwidth * remainder, eachheight * quotient, eachwidth, eachheight);
    }

    /// <summary>
    /// AbilityRankをレアリティに従って表示。
    /// </summary>
    /// <param name="abilityID"></param>
    private void SetAbilityData(int? abilityID)
    {
        abilityMaster = GameModel.Current.Master.GetAbilityMaster(abilityID.HasValue ? abilityID.Value : -1);
        if (abilityMaster != null)
        {
            abilityHeader.Text = "[#24162A]" + TermDefinition.Instance.Ability + ":";

            // Integer division pairs ranks. Ranks 1 and 2 map to icon 0, 3 and 4 to icon 1, and 5
            // and 6 to icon 2.
            int rank = (abilityMaster.AbilityRank - 1) / 2;
            abilityRank.SetUVs(Constants.AbilityRankIconUVs[rank]);
            abilityEffect.Text = "[#24162A]" + abilityMaster.AbilityName;
        }
        else
        {
            // Reached when no ability id was given or the id is unknown. The text is visible only
            // in the second case, because SetData hides ability parts when the id is null.
            abilityHeader.Text = "[#24162A]" + TermDefinition.Instance.Ability + ":";
            abilityEffect.Text = "[#24162A]" + TermDefinition.Instance.Random;
        }
    }

    /// <summary>
    /// ability(能力値)の可視化
    /// </summary>
    /// <param name="visble"></param>
    private void VisibleAbilityData(bool visble)
    {
        Utility.SetActiveRecursively(abilityHeader.gameObject, visble);
        // The rank icon needs a resolved ability master; the header and effect text follow the
        // flag alone.
        if (abilityMaster != null)
        {
            Utility.SetActiveRecursively(abilityRank.gameObject, visble);
        }
        else
        {
            Utility.SetActiveRecursively(abilityRank.gameObject, false);
        }
        Utility.SetActiveRecursively(abilityEffect.gameObject, visble);
    }

    public void OnCardButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Card info opens only for card presents.
            if (cardInfoButtonCallBack != null)
                if (presentItem.CardNumber != null)
                {
                    cardInfoButtonCallBack(presentItem.CardNumber.Value, presentItem.AbilityId);
                }
        }
    }

    public void OnReceiveButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Passes the whole present, which the owner turns into a confirmation dialog.
            if (receiveButtonCallBack != null)
                receiveButtonCallBack(presentItem);
        }
    }
}
