/*
 * Shows the chosen starting card enlarged, next to its name and description, with buttons to
 * continue or pick another card. SetData builds the card object on its first call and reuses it
 * afterwards, swapping its texture region and replaying the fade-in. The next and back buttons
 * call the MoveForward and MoveBack callbacks set by the owner.
 */
using System;
using Solleren.TSS.Models;
using UnityEngine;

public class InitialCardDetailView : MonoBehaviour
{
    [SerializeField]
    private GameObject initialCardPrefab = null;

    private GameObject cardObj;

    private Vector3 initilaCardPosition = new Vector3(-150, -66, -1);

    [SerializeField]
    private UIButton nextButton = null; 

    [SerializeField]
    private UIButton backButton = null;

    [SerializeField]
    private SpriteText cardDetailText = null;

    [SerializeField]
    private ConversationView conversationView = null;

    public Action MoveForward;
    public Action MoveBack;

    void Start()
    {
        this.nextButton.Text = TermDefinition.Instance.Next;
        this.backButton.Text = TermDefinition.Instance.SelectAnother;
        this.nextButton.SetInputDelegate(this.OnNextButton);
        this.backButton.SetInputDelegate(this.OnBackButton);
    }

    void OnEnable()
    {
        GameModel.Current.KpiDriver.LogEvent("InitialCardDetail");
    }

    public void SetData(string cardName, string cardDetail, Rect uvs)
    {
        // Only one card object is created. Later calls keep its position and 1.4 scale and change
        // only the UVs, the text and the fade.
        if (this.cardObj == null) {
            this.cardObj = Instantiate(this.initialCardPrefab) as GameObject;
            this.cardObj.transform.parent = this.transform;
            this.cardObj.transform.localPosition = this.initilaCardPosition;
            this.cardObj.transform.localScale = new Vector3(1.4f, 1.4f, 1f);
        }
        var sprite = this.cardObj.GetComponentInChildren<SimpleSprite>();
        sprite.SetUVs(uvs);
        // The name and the description are separated by a blank line.
        this.cardDetailText.Text = cardName + "\n\n" + cardDetail;
        var anim = this.cardObj.GetComponent<InitialCardAnimationView>();
        // Alpha is set to 0 first, so the card starts hidden and the fade-in brings it up.
        anim.SetMaterialAlpha(0);
        anim.PlayFadeInCard();
    }

    void OnNextButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            if (this.MoveForward != null) {
                this.MoveForward();
            }
        }
    }

    void OnBackButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            if (MoveBack != null) {
                MoveBack();
            }
            // Going back also hides the shared conversation view, after the callback has run.
            Utility.SetActiveRecursively(this.conversationView.gameObject, false);
        }
    }
}
