/*
 * Runs the picture-book screen: button labels, four card filters, the registered-card counter and
 * the card list. Initialize builds each filter from the picture-box model, with a lambda that
 * turns a filter value into a labelled OrderSetting. SetParams keeps the published cards that pass
 * all four predicates and hands them to the card list, along with the registered numbers among
 * them. A filter button opens one shared sort dialog, and applying a choice reruns SetParams. The
 * close button saves the filter settings before going back.
 */
using System;
using System.Linq;
using UnityEngine;
using Solleren.TSS.RPC;

public class PictureBoxView : MonoBehaviour {
    [SerializeField]
    private float sortDialogZOrder = -50.0f;

    [SerializeField]
    private PictureBoxCardList cardList;

    [SerializeField]
    private CardDetailInfo cardDetailInfo;

    [SerializeField]
    private CommonUIButton closeButton;

    [SerializeField]
    private CommonUIButton rewardButton;

    [SerializeField]
    private CommonUIButton presentButton;

    [SerializeField]
    private UIButton rarityFilterButton;

    [SerializeField]
    private UIButton elementFilterButton;

    [SerializeField]
    private UIButton costFilterButton;

    [SerializeField]
    private UIButton collaboFilterButton;

    [SerializeField]
    private SpriteText rarityText;

    [SerializeField]
    private SpriteText elementText;

    [SerializeField]
    private SpriteText costText;

    [SerializeField]
    private SpriteText collaboText;

    [SerializeField]
    private GameObject sortDialogPrefab;

    [SerializeField]
    private SpriteText registeredCardNumberLabel;

    [SerializeField]
    private SpriteText registeredCardNumber;

    private SortDialogWindow sortDialogWindow;
    private Solleren.TSS.Models.PictureBoxModel.Filter<Rarity, CardCharacterMaster> rarityFilter;
    private Solleren.TSS.Models.PictureBoxModel.Filter<Element, CardCharacterMaster> elementFilter;
    private Solleren.TSS.Models.PictureBoxModel.Filter<int, CardCharacterMaster> costFilter;
    private Solleren.TSS.Models.PictureBoxModel.Filter<int, CardCharacterMaster> collaboFilter;

    private Solleren.TSS.Models.PictureBoxModel PictureBoxModel { get { return Solleren.TSS.Models.GameModel.Current.PictureBox; } }

    public void Initialize(){
        cardList.Initialize(OpenCardInfo);
        cardDetailInfo.Initialize(true);
        // The dialog is created only on the first Initialize. Later calls reuse it and just hide
        // it.
        if(this.sortDialogWindow == null){
            this.sortDialogWindow = Utility.InstantiateGetComponent<SortDialogWindow>(this.gameObject, sortDialogPrefab);
            this.sortDialogWindow.transform.localPosition = this.sortDialogWindow.transform.localPosition.SetZ(sortDialogZOrder);
        }
        this.sortDialogWindow.gameObject.SetActiveSelf(false);

        registeredCardNumberLabel.Text = TermDefinition.Instance.PictureBoxRegisteredCardNumberLabel;
        
        closeButton.Text = TermDefinition.Instance.Back;
        closeButton.SetInputDelegate(OnCloseButton);

        rewardButton.Text = TermDefinition.Instance.PictureBoxRewardList;
        rewardButton.SetInputDelegate(OnRewardButton);

        presentButton.Text = TermDefinition.Instance.ToPresent;
        presentButton.SetInputDelegate(OnPresentButton);

        rarityFilterButton.Text = TermDefinition.Instance.Rarity;
        elementFilterButton.Text = TermDefinition.Instance.ElementLabel;
        costFilterButton.Text = TermDefinition.Instance.Cost;
        collaboFilterButton.Text = TermDefinition.Instance.Collabo;
        
        rarityFilterButton.SetInputDelegate(OnFilterRarityButton);
        elementFilterButton.SetInputDelegate(OnFilterElementButton);
        costFilterButton.SetInputDelegate(OnFilterCostButton);
        // The collabo button is hidden, but collaboFilter is still built below and its predicate
        // still applies in SetParams with its current setting.
        collaboFilterButton.gameObject.SetActive(false);

        // Type holds the enum's int value. -1 means no filter. Values up to 100 use the plain
        // rarity text. Higher values use the RarityArousal format with the text of rarity minus
        // 100, so 103 is formatted with the text for 3.
        this.rarityFilter = PictureBoxModel.MakeRarityFilter(rarity => {
            return new Solleren.TSS.Constant.OrderSetting(){
                Type = (int)rarity, 
                Name = rarity == (Rarity)(-1) ? TermDefinition.Instance.PictureBoxNoFilter
                             : (int)rarity <= 100 ? Solleren.TSS.Constant.Constants.GetRarityText(TermDefinition.Instance, rarity)
                             : string.Format(TermDefinition.Instance.RarityArousal, Solleren.TSS.Constant.Constants.GetRarityText(TermDefinition.Instance, rarity - 100))
            };
        });
        // -1 means no filter. Any other value uses the element's text.
        this.elementFilter = PictureBoxModel.MakeElementFilter(element => {
            return new Solleren.TSS.Constant.OrderSetting(){
                Type = (int)element, 
                Name = element == (Element)(-1) ? TermDefinition.Instance.PictureBoxNoFilter
                             : Solleren.TSS.Constant.Constants.GetElementText(TermDefinition.Instance, element)
            };
        });
        // -1 means no filter. Otherwise the cost fills PictureBoxCostFilterText, so 5 is formatted
        // into that text.
        this.costFilter = PictureBoxModel.MakeCostFilter(cost => {
            return new Solleren.TSS.Constant.OrderSetting(){
                Type = cost, 
                Name = cost == -1 ? TermDefinition.Instance.PictureBoxNoFilter
                             : string.Format(TermDefinition.Instance.PictureBoxCostFilterText, cost)
            };
        });
        // -1 means no filter and -2 means collabo cards are excluded. Any other id must exist in
        // CollaboMaster, because Find returns null for a missing id before CollaboName is read.
        this.collaboFilter = PictureBoxModel.MakeCollaboFilter(collaboId => {
            return new Solleren.TSS.Constant.OrderSetting(){
                Type = collaboId,
                Name = collaboId == -1 ? TermDefinition.Instance.PictureBoxNoFilter
                             : collaboId == -2 ? TermDefinition.Instance.PictureBoxExcludeCollaboFilter
                             : Solleren.TSS.Models.GameModel.Current.Master.SmallMasters.Data.CollaboMaster.Find(m => m.CollaboId == collaboId).CollaboName
            };
        });

        // The labels need all four filters to exist, so this call must stay after they are built.
        UpdateFilterLabels();
    }

    public void SetParams(){
        // The header counts all registered cards against all published cards, whatever the
        // filters.
        UpdateRegisteredCardNumber();
        UpdateFilterLabels();

        // A card is kept only if it passes all four filters.
        var filteredCards = this.PictureBoxModel.PublishedCardCharacterMasters.FindAll(x =>
            this.rarityFilter.Predicate(x)
            && this.elementFilter.Predicate(x)
            && this.costFilter.Predicate(x)
            && this.collaboFilter.Predicate(x)
        );
        // Select is lazy, so each Contains below rescans filteredCards.
        var filteredCardNumbers = filteredCards.Select(x => x.CardNumber);

        // Registered numbers outside the current filter are dropped, so the list's counter only
        // reflects filtered cards.
        var registeredCardNumbers = this.PictureBoxModel.RegisteredCardNumbers.FindAll(n => filteredCardNumbers.Contains(n));

        this.cardList.SetParams(registeredCardNumbers, filteredCards);
    }

    public void Open(){
        cardList.Open();
    }

    public void Close(){
        cardList.Close();
    }

    private void UpdateFilterLabels(){
        this.UpdateRarityFilterLabel();
        this.UpdateElementFilterLabel();
        this.UpdateCostFilterLabel();
        this.UpdateCollaboFilterLabel();
    }

    private void UpdateRarityFilterLabel(){
        // The bracketed hex prefix sets the label's text colour, and the same prefix is used for
        // all four labels.
        rarityText.Text = "[#24162A]" + rarityFilter.CurrentOrderSetting.Name;
    }
    
    private void UpdateElementFilterLabel(){
        elementText.Text = "[#24162A]" + elementFilter.CurrentOrderSetting.Name;
    }
    
    private void UpdateCostFilterLabel(){
        costText.Text = "[#24162A]" + costFilter.CurrentOrderSetting.Name;
    }
    
    private void UpdateCollaboFilterLabel(){
        collaboText.Text = "[#24162A]" + collaboFilter.CurrentOrderSetting.Name;
    }

    private void UpdateRegisteredCardNumber(){
        var publishedList = this.PictureBoxModel.PublishedCardCharacterMasters;
        // For example, 30 registered of 120 published cards shows "30 / 120".
        registeredCardNumber.Text = string.Format("{0} / {1}", this.PictureBoxModel.RegisteredCardNumbers.Count, publishedList.Count);
    }

    private void SaveFilterSettings(){
        // Settings are saved only from the close button. Leaving by the present or reward buttons
        // doesn't save them.
        this.rarityFilter.SaveOrderSetting();
        this.elementFilter.SaveOrderSetting();
        this.costFilter.SaveOrderSetting();
        this.collaboFilter.SaveOrderSetting();
    }

    private void OpenCardInfo(int cardNumber){
        this.cardDetailInfo.Open();
        // Opens the detail panel first, then fills it for the tapped card, with no second
        // parameter.
        this.cardDetailInfo.SetParams(cardNumber, null);
    }

    /// <summary>
    /// The dialog lists the filter's OrderSettings and marks its current one. The apply callback
    /// receives the chosen entry as a string, which is parsed into an index into OrderSettings.
    /// </summary>
    private void ShowFilterDialog<Type, Source>(Solleren.TSS.Models.PictureBoxModel.Filter<Type, Source> filter){
        this.sortDialogWindow.SetDialogData(
            TermDefinition.Instance.FilterDialogText, 
            filter.OrderSettings,
            filter.CurrentOrderSetting,
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.PictureBoxApplyFilter, s => {
                int index = 0;
                // If the string doesn't parse, the current setting stays, but the list is still
                // rebuilt and the dialog hidden.
                if(int.TryParse(s, out index)){
                    filter.CurrentOrderSetting = filter.OrderSettings[index];
                }
                this.SetParams();
                this.sortDialogWindow.gameObject.SetActiveSelf(false);
            }),
            () => { this.sortDialogWindow.gameObject.SetActiveSelf(false); }
        );
    }
    
    private void OnFilterRarityButton(ref POINTER_INFO ptr){
        // Each button handler reacts only to TAP events and ignores other pointer events.
        if(ptr.evt != POINTER_INFO.INPUT_EVENT.TAP){ return; }
        this.ShowFilterDialog(this.rarityFilter);
    }
    
    private void OnFilterElementButton(ref POINTER_INFO ptr){
        if(ptr.evt != POINTER_INFO.INPUT_EVENT.TAP){ return; }
        this.ShowFilterDialog(this.elementFilter);
    }
    
    private void OnFilterCostButton(ref POINTER_INFO ptr){
        if(ptr.evt != POINTER_INFO.INPUT_EVENT.TAP){ return; }
        this.ShowFilterDialog(this.costFilter);
    }

    private void OnCollaboCostButton(ref POINTER_INFO ptr){
        if(ptr.evt != POINTER_INFO.INPUT_EVENT.TAP){ return; }
        this.ShowFilterDialog(this.collaboFilter);
    }
    
    private void OnRewardButton(ref POINTER_INFO ptr){
        if(ptr.evt != POINTER_INFO.INPUT_EVENT.TAP){ return; }
        // Opens the reward list page in a web view on the current scene, which
        // WebViewController.Close shuts.
        Solleren.TSS.Models.GameModel.Current.WebView.OpenWebViewOnCurrentScene("/pictorial/reward_list.php", null, null, Solleren.TSS.Models.GameModel.Current.WebViewController.Close);
    }

    private void OnPresentButton(ref POINTER_INFO ptr){
        if(ptr.evt != POINTER_INFO.INPUT_EVENT.TAP){ return; }
        Solleren.TSS.Models.GameModel.Current.SceneChanger.Change("PresentBox");
    }

    private void OnCloseButton(ref POINTER_INFO ptr){
        if(ptr.evt != POINTER_INFO.INPUT_EVENT.TAP){ return; }
        // Filters are saved before the scene changes, so they take effect the next time the screen
        // opens.
        SaveFilterSettings();
        Solleren.TSS.Models.GameModel.Current.SceneChanger.Back();
    }
}
