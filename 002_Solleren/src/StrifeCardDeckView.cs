/*
 * Shows the player's strife deck as a grid of card thumbnails and opens a card detail popup when a
 * thumbnail is tapped. Initialize creates MaxCardNum hidden thumbnail slots, each with a
 * background. UpdateView then asks the strife model for the deck's card ids asynchronously and
 * drops ids the card store no longer has. It hides all slots, fills the first N with the remaining
 * cards and fades the scene in. A null id list is treated as an invalid server response and sent
 * to the RPC exception handler instead.
 */
using System.Collections.Generic;
using Solleren.TSS.Models;
using Card = Solleren.TSS.Models.Card;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.ViewModels;
using UnityEngine;

public class StrifeCardDeckView : MonoBehaviour
{
    [SerializeField]
    private SpriteText label;

    [SerializeField]
    private Prefab cardThumbnailViewPrefab;

    [SerializeField]
    private Prefab cardThumbnailViewBackgroundPrefab;

    /// <summary>
    /// Slots wrap every five positions; SetUpCardThumbnails shows how a slot index maps to a row
    /// and a column.
    /// </summary>
    private const int cardColumnCount = 5;
    private static readonly Vector3 cardStartPosition = new Vector3(-133f, 39f, -0.1f);
    private static readonly Vector2 cardPositionOffset = new Vector2(66.5f, -78f);
    private static readonly Vector3 cardScale = new Vector3(0.8f, 0.8f, 1f);

    private static readonly Vector3 cardDetailPosition = new Vector3(0f, 0f, -400f);

    private CardModelBase cardModel;
    private CardDetailPopupView cardDetailPanel;

    /// <summary>
    /// Holds one entry per slot created in SetUpCardThumbnails. SetCardThumbnail indexes into it
    /// directly, so the number of card ids must not exceed the slot count.
    /// </summary>
    private List<CardThumbnailView> cardThumbnails = new List<CardThumbnailView>();

    public void Initialize(CardModelBase cardModel)
    {
        this.cardModel = cardModel;
        this.label.Text = TermDefinition.Instance.StrifeInformationDeckLabel;
        SetUpCardThumbnails();
        UpdateView();
    }

    public void UpdateView()
    {
        GameModel.Current.Strife.GetWarCardIds(cardIds =>
            {
                // A null result ends the update here: thumbnails and the fade-in are skipped, and
                // a RESTART exception goes to the shared handler.
                if (cardIds == null)
                {
                    Debug.Log("ERROR: Invalid API Responce - GetWarCardIds");
                    var e = new RpcoderException("RESTART", TermDefinition.Instance.InvalidServerResponseMessage + "\n[GetWarCardIds]");
                    GameModel.Current.HandleRpcoderException(e);
                    return;
                }

                this.RemoveLostCards(cardIds);
                this.SetCardThumbnails(cardIds);
                GameModel.Current.SceneChanger.FadeIn();
            });
    }

    /// <summary>
    /// Changes the given list in place, removing every id that GetById cannot find, so missing
    /// cards leave no gaps in the grid.
    /// </summary>
    private void RemoveLostCards(List<int> cardIDs)
    {
        cardIDs.RemoveAll(cardID => GameModel.Current.Card.Cards.GetById(cardID) == null);
    }

    private void SetCardThumbnails(List<int> cardIds)
    {
        // Hiding every slot first clears thumbnails left over from an earlier, longer deck.
        this.HideAllCardThumbnails();
        for (var i = 0; i < cardIds.Count; i++)
        {
            this.SetCardThumbnail(this.cardModel, cardIds[i], i);
        }
    }

    private void SetCardThumbnail(CardModelBase cardModel, int cardId, int index)
    {
        var cardMasterPair = cardModel.Cards.GetCardAndMaster(cardId);
        var cardViewModel = new CardViewModel(cardModel)
        {
            Card = cardMasterPair.Card,
            IsIncludeBonusStatus = true,
            IsShowTroopCount = true
        };
        var thumbnail = this.cardThumbnails[index];

        Utility.SetActive(thumbnail.gameObject, true);
        thumbnail.SetData(cardViewModel, false, false, false, false);
        thumbnail.SetInputDelegate(this.OnTouchStrifeDeckCard);
    }

    private void HideAllCardThumbnails()
    {
        foreach (var thumbnail in this.cardThumbnails)
        {
            Utility.SetActive(thumbnail.gameObject, false);
        }
    }

    private void SetUpCardThumbnails()
    {
        var strifeMaxCard = GameModel.Current.Strife.Card.MaxCardNum;

        for (var i = 0; i < strifeMaxCard; i++)
        {
            // Positions use rank = i + 1 rather than i. With five columns, i = 0 gives x = -133 +
            // 66.5 = -66.5 and y = 39. i = 3 gives x = 133. i = 4 wraps to column 0 of the next
            // row, at x = -133 and y = 39 - 78 = -39. So the first row holds four cards.
            var rank = i + 1;

            var x = cardStartPosition.x + cardPositionOffset.x * (rank % StrifeCardDeckView.cardColumnCount);
            var y = cardStartPosition.y + cardPositionOffset.y * (rank / StrifeCardDeckView.cardColumnCount);

            var thumbnail = Utility.InstantiateGetComponent<CardThumbnailView>(this.gameObject, this.cardThumbnailViewPrefab.gameObject);
            // The thumbnail's z is 0.1 below the background's (-0.2 against -0.1), so the two
            // never share a depth.
            thumbnail.transform.localPosition = new Vector3(x, y, cardStartPosition.z - 0.1f);
            thumbnail.transform.localScale = cardScale;

            cardThumbnails.Add(thumbnail);
            Utility.SetActive(thumbnail.gameObject, false);

            // Backgrounds are not kept in any list or hidden later, so every slot keeps its
            // background even when it holds no card.
            var cardThumbnailBackground = Utility.Instantiate(this.gameObject, this.cardThumbnailViewBackgroundPrefab.gameObject);
            cardThumbnailBackground.transform.localPosition = new Vector3(x, y, cardStartPosition.z);
        }
    }

    private void OnTouchStrifeDeckCard(int cardId)
    {
        var cardMasterPair = this.cardModel.Cards.GetCardAndMaster(cardId);
        // The popup is created lazily from the resource path on the first tap and reused for later
        // taps.
        if (this.cardDetailPanel == null)
        {
            this.cardDetailPanel = Utility.InstantiateGetComponent<CardDetailPopupView>(this.gameObject, "Card/Prefabs/CardDetailPanel");
            this.cardDetailPanel.transform.position = StrifeCardDeckView.cardDetailPosition;
            this.cardDetailPanel.name = "CardDetailPanel";
        }

        var detailStatus = new CardDetailViewStatus(Card.CardDetailType.Strife);
        this.cardDetailPanel.PopupFromCardList(cardMasterPair, this.cardModel, GameModel.Current.WorldMap, null, this.OnTouchDetailClose, null, detailStatus);
    }

    private void OnTouchDetailClose()
    {
        if (this.cardDetailPanel != null)
        {
            this.cardDetailPanel.ClosePopup();
        }
    }
}
