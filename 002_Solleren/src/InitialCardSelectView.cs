/*
 * Lays out four starting cards, fades them in one after another and shows a prompt in the shared
 * conversation view. Tapping a card fades it out. MoveNextPanel then moves the panels forward,
 * fills the detail view and writes the card's number and name into the view model. Unity runs
 * Awake, then OnEnable, then Start, so on first show the half alpha set in OnEnable finds no cards
 * yet, and Start sets the new cards to zero before their staggered fade-ins.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InitialCardSelectView : MonoBehaviour
{
    /// <summary>
    /// Holds one card's number, name, comment and texture region.
    /// </summary>
    private class InitialCard
    {
        public InitialCard(int cardNumber, string cardName, string cardComment, Rect cardUVs)
        {
            this.CardNumber = cardNumber;
            this.CardName = cardName;
            this.CardComment = cardComment;
            this.CardUVs = cardUVs;
        }

        public int CardNumber { get; private set; }
        public string CardName { get; private set; }
        public string CardComment { get; private set; }
        public Rect CardUVs { get; private set; }
    }

    /// <summary>
    /// Also the number of entries in InitialCards, which the creation loop indexes by i.
    /// </summary>
    private const int INIT_CARD_NUM = 4;

    [SerializeField]
    private GameObject InitialCardPrefab = null;

    [SerializeField]
    private InitialCardDetailView initialCardDetailView = null;

    List<GameObject> initialCardObjects = new List<GameObject>();

    [SerializeField]
    private ConversationView conversationView = null;

    private Vector3 InitialCardStartPosition = new Vector3(-174, -46, -1);
    private float InitialCardOffsetX = 116;
    
    private WorldSelectionViewModel viewModel;

    public WorldSelectionViewModel ViewModel {
        set {
            this.viewModel = value;
        }
    }

    private List<InitialCard> initialCards;

    /// <summary>
    /// Built lazily, once. int.Parse throws FormatException if a card-number term is not numeric.
    /// The four UV rects have the same width and step across the texture by 0.25 in x.
    /// </summary>
    private List<InitialCard> InitialCards
    {
        get {
            if (this.initialCards == null) {
                this.initialCards = new List<InitialCard>() {
                    new InitialCard(int.Parse(TermDefinition.Instance.InitialFirstCardNumber), TermDefinition.Instance.InitialFirstCardName, TermDefinition.Instance.InitialFirstCardComment, new Rect(0, 0, 0.21484375f, 1)),
                    new InitialCard(int.Parse(TermDefinition.Instance.InitialSecondCardNumber), TermDefinition.Instance.InitialSecondCardName, TermDefinition.Instance.InitialSecondCardComment, new Rect(0.25f, 0, 0.21484375f, 1)),
                    new InitialCard(int.Parse(TermDefinition.Instance.InitialThirdCardNumber), TermDefinition.Instance.InitialThirdCardName, TermDefinition.Instance.InitialThirdCardComment, new Rect(0.5f, 0, 0.21484375f, 1)),
                    new InitialCard(int.Parse(TermDefinition.Instance.InitialFourthCardNumber), TermDefinition.Instance.InitialFourthCardName, TermDefinition.Instance.InitialFourthCardComment, new Rect(0.75f, 0, 0.21484375f, 1))
                };
            }
            return this.initialCards;
        }
    }

    public Action MoveForward;

    void Awake()
    {
        Utility.SetActiveRecursively(this.conversationView.gameObject,true);
        conversationView.Modal = true;
    }

    void Start()
    {
        this.CreateInitialCards();
        this.SetMaterialColor(0);
    }

    void OnEnable()
    {
        Solleren.TSS.Models.GameModel.Current.KpiDriver.LogEvent("InitialCardSelect");
        this.conversationView.Completed += CompletedMessage;
        this.conversationView.WindowSize = new Vector2(452, 46);
        Utility.SetActiveRecursively(this.conversationView.gameObject, true);
        conversationView.Modal = true;
        this.conversationView.SetMessage(TermDefinition.Instance.PleaseSelectYourInitialCard);
        // On later enables, the existing cards are set to half alpha.
        this.SetMaterialColor(0.5f);
    }

    void CreateInitialCards()
    {
        for (int i = 0; i < INIT_CARD_NUM; i++) {
            var cardObj = Instantiate(this.InitialCardPrefab) as GameObject;
            cardObj.transform.parent = this.transform;
            var pos = this.InitialCardStartPosition;
            // With a start x of -174 and a step of 116, the cards land at -174, -58, 58 and 174.
            pos.x += this.InitialCardOffsetX * i;
            cardObj.transform.localPosition = pos;
            var sprite = cardObj.GetComponentInChildren<SimpleSprite>();
            sprite.SetUVs(this.InitialCards[i].CardUVs);
            var button = cardObj.GetComponentInChildren<UIButton>();
            button.SetInputDelegate(this.OnCardSelected);
            // The card's index is stored on its button and read back in OnCardSelected.
            button.data = i;
            var anim = cardObj.GetComponent<InitialCardAnimationView>();
            anim.SetMaterialAlpha(0);

            // Each card waits index / 3 seconds before fading in: 0, about 0.33, about 0.67 and
            // 1.0 seconds.
            StartCoroutine(this.PlayInitialCardsAnimation(anim, i));
            this.initialCardObjects.Add(cardObj);
        }
    }

    private void SetMaterialColor(float alpha)
    {
        foreach (var obj in this.initialCardObjects) {
            obj.GetComponent<InitialCardAnimationView>().SetMaterialAlpha(alpha);
        }
    }

    IEnumerator PlayInitialCardsAnimation(InitialCardAnimationView anim, int index)
    {
        var sec = index / 3.0f;
        yield return new WaitForSeconds(sec);
        anim.PlayFadeInCard();
    }

    void OnCardSelected(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            var index = (int)ptr.targetObj.Data;
            // The animation component is looked up on the button's parent, so the button must be a
            // direct child of the card root.
            var anim = ptr.targetObj.transform.parent.GetComponent<InitialCardAnimationView>();
            anim.PlayFadeOutCard(() =>
            { 
                // The panel change waits until the fade-out has finished.
                this.MoveNextPanel(index);
            });
        }
    }

    public void MoveNextPanel(int index)
    {
        // ViewModel must have been set before a card is picked, because MoveNextPanel writes into
        // it.
        if (this.MoveForward != null) {
            this.MoveForward();
        }
        this.initialCardDetailView.SetData(this.InitialCards[index].CardName, this.InitialCards[index].CardComment, this.InitialCards[index].CardUVs);
        this.viewModel.cardNumber = this.InitialCards[index].CardNumber;
        this.viewModel.cardName = this.InitialCards[index].CardName;
    }

    void CompletedMessage()
    {
        Utility.SetActiveRecursively(this.conversationView.gameObject, false);
        // Unsubscribing here pairs with the subscription in OnEnable, so each showing handles
        // Completed once.
        this.conversationView.Completed -= CompletedMessage;
    }
}
