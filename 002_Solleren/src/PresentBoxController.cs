/*
 * Drives the present box screen: it lists pending presents in sorted pages, lets the player
 * receive one present or many at once by category, and remembers the chosen sort order between
 * sessions. Start builds the sort options, restores the saved order, wires the buttons and asks
 * the model for the present list, then draws page 0 once that request succeeds. Every later change
 * comes back to DisplaySortData with currentOrder.Type cast to the model's sort enum: a receive, a
 * sort choice or a page change. Receiving runs through ReceivePresentItem, which can detour
 * through a resource-limit confirmation and then call itself again. Row objects are pooled by
 * position and reused on every redraw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.IteratorTasks;

public class PresentBoxController : MonoBehaviour
{
    [SerializeField]
    private CommonUIButton exitButton;
    [SerializeField]
    private CommonUIButton historyButton;
    [SerializeField]
    private CommonUIButton continuousReceiveButton;
    [SerializeField]
    private SpriteText noPresentLabel;
    [SerializeField]
    private UIButton sortButton;
    [SerializeField]
    private UIBistateInteractivePanel sortDialogPanel;
    [SerializeField]
    private SpriteText sortButtonOrder;
    [SerializeField]
    private SpriteText PresentCountLabel;
    [SerializeField]
    private GameObject ReceiveOptionPrefab;
    /// <summary>
    /// The sort option in use. Its Type is both the PlayerPrefs value and the
    /// PresentBoxModel.PresentSortOrder passed to the model.
    /// </summary>
    private OrderSetting currentOrder;
    /// <summary>
    /// Types 0 to 4 sit at list positions 0 to 4, which lets ExecSort index by position while Start
    /// looks entries up by Type.
    /// </summary>
    private List<OrderSetting> orderSettingList;
    [SerializeField]
    private GameObject presentListItemPrefab;
    [SerializeField]
    private CommonUIScrollList presentBoxList;
    /// <summary>
    /// Pool of row objects keyed by their position on a page (0 to listCount-1). It only grows, is
    /// reused by each redraw, and is destroyed in OnDestroy.
    /// </summary>
    private Dictionary<int, GameObject> pagePresentItems = new Dictionary<int, GameObject>();
    [SerializeField]
    private RadioPager radioPager;
    /// <summary>
    /// Presents per page, passed to the model as the page size.
    /// </summary>
    [SerializeField]
    private int listCount = 5;
    [SerializeField]
    private CardDetailInfo cardDetailInfo;
    /// <summary>
    /// PlayerPrefs key that holds the last chosen sort Type.
    /// </summary>
    private const string PresentSortOrderStr = "PresentOrderType";

    private void Start()
    {
        GameModel.Current.SceneChanger.AdjustScreen();
        orderSettingList = new List<OrderSetting>
        {
            new OrderSetting{ Type = 0,         Name = TermDefinition.Instance.SortOrderAcquisitionText,Descending = false },    
            new OrderSetting{ Type = 1,         Name = TermDefinition.Instance.SortOrderRarityTextUp,   Descending = false },   
            new OrderSetting{ Type = 2,         Name = TermDefinition.Instance.SortOrderTicketPriority, Descending = false },
            new OrderSetting{ Type = 3,         Name = TermDefinition.Instance.SortOrderResourcePriority,Descending = false },
            new OrderSetting{ Type = 4,         Name = TermDefinition.Instance.SortOrderOther,          Descending = false }
        };

        exitButton.Text = Constants.ButtonNormalFontColor + TermDefinition.Instance.Back;
        exitButton.SetInputDelegate(OnPressBack);

        historyButton.Text = Constants.ButtonNormalFontColor + TermDefinition.Instance.History;
        historyButton.SetInputDelegate(OnPressHistory);

        continuousReceiveButton.Text = Constants.ButtonNormalFontColor + TermDefinition.Instance.ContinuousReceive;
        continuousReceiveButton.SetInputDelegate(OnPressContinuous);

        sortButton.Text = TermDefinition.Instance.Sort;
        sortButton.SetInputDelegate(OnPressSortButton);

        // With no saved key, the first option (Type 0) is used.
        int newOrder = 0;
        if (PlayerPrefs.HasKey(PresentSortOrderStr))
        {
            newOrder = PlayerPrefs.GetInt(PresentSortOrderStr);
        }

        // A saved Type that matches no option gives null here, so the fallback below picks the
        // first entry.
        currentOrder = orderSettingList.Where(t => t.Type == newOrder).SingleOrDefault();
        if (currentOrder == null)
        {
            currentOrder = orderSettingList[0];
        }
        sortButtonOrder.Text = "[#24162A]" + currentOrder.Name;

        noPresentLabel.Text = TermDefinition.Instance.NoPresentMessage;
        noPresentLabel.Hide(true);

        // The list is drawn and the scene faded in only when the fetch reports no error.
        GameModel.Current.Present.GetPresentItemList().OnComplete(t =>
        {
            if (t.Error == null)
            {
                DisplaySortData((PresentBoxModel.PresentSortOrder)currentOrder.Type, 0, true);
                GameModel.Current.SceneChanger.FadeIn();
            }
        });

        //カード表示用の情報
        cardDetailInfo.Initialize(false);
        Utility.SetActiveRecursively(cardDetailInfo.gameObject, false);

        // Registered after the fetch starts. Page changes redraw the requested page through
        // radioPager_PageChanged.
        radioPager.Init();
        radioPager.PageChanged += radioPager_PageChanged;
    }

    private void OnDestroy()
    {
        //プレゼント項目リストの破棄
        foreach (KeyValuePair<int, GameObject> pagePresentItem in this.pagePresentItems)
        {
            // Destroys each pooled row object on screen teardown.
            GameObject item = pagePresentItem.Value;
            Destroy(item);
            item = null;
        }
    }

    /// <summary>
    /// Redraws one page. It fetches the sorted slice from the model, reuses pooled rows, refreshes
    /// the total count label and tells the pager the resulting page and page total.
    /// </summary>
    private void DisplaySortData(PresentBoxModel.PresentSortOrder sortOrder, int pageIndex, bool scrollToTop)
    {
        // The position is read before the list is cleared so that a redraw after receiving can put
        // the view back where it was.
        float currentScrollPosition = presentBoxList.ScrollPosition;

        presentBoxList.ClearList(false);
        int totalPageCount;
        // A negative page index is treated as page 0.
        pageIndex = Math.Max(pageIndex, 0);
        List<PresentItem> ret = GameModel.Current.Present.GetPresentSorted(sortOrder, pageIndex, listCount, out totalPageCount);
        // After gifts are received, the current page can lie past the new last page. With 6 gifts
        // and listCount 5 on page 1, receiving the sixth leaves 1 page, so page 1 falls back to
        // page 0. A request for page 0 is never retried, because an empty first page means the
        // box is empty; when no pages remain, page 0 is shown.
        if (ret.Count == 0 && pageIndex > totalPageCount - 1 && pageIndex != 0)
        {
            pageIndex = Math.Max(totalPageCount - 1, 0);
            ret = GameModel.Current.Present.GetPresentSorted(sortOrder, pageIndex, listCount, out totalPageCount);
        }

        // The "no presents" label is shown only when the final page is empty.
        noPresentLabel.Hide(!(ret.Count == 0));

        // The pool grows to fit the page. With 3 pooled rows and a page of 5, rows 3 and 4 are
        // instantiated and rows 0 to 2 are reused.
        if (ret.Count > pagePresentItems.Count)
        {
            for (int i = pagePresentItems.Count; i < ret.Count; i++)
            {
                GameObject item = Instantiate(presentListItemPrefab) as GameObject;
                pagePresentItems.Add(i, item);
            }
        }

        // index follows the position in ret, so the n-th present always goes into pooled row n.
        int index = 0;
        foreach (var item in ret)
        {
            GameObject gameObj;
            if (pagePresentItems.TryGetValue(index, out gameObj))
            {
                PresentListItem presentItem = (PresentListItem)gameObj.transform.GetComponent(typeof(PresentListItem));
                presentItem.SetData(item, ConfirmDialog, ShowCardInfo);
                presentBoxList.AddItem(gameObj.GetComponent<UIListItemContainer>());
            }
            index++;
        }

        // Page changes, sorting and the first load scroll to the top; receiving keeps the earlier
        // position.
        if (scrollToTop)
            currentScrollPosition = 0;
        presentBoxList.ScrollListTo(currentScrollPosition);

        // Shows the screen title, then on a new line the model's total present count followed by
        // the counter word.
        PresentCountLabel.Text = TermDefinition.Instance.Title_PresentBox + "\n" 
            + GameModel.Current.Present.PresentCount + TermDefinition.Instance.Affair;

        radioPager.SetData(pageIndex, totalPageCount);
    }

    /// <summary>
    /// Asks for confirmation before receiving the single present tapped in a row. Accept receives
    /// only that id, with no completion dialog and without allowing resource overflow.
    /// </summary>
    private void ConfirmDialog(PresentItem presentItem)
    {
        string button1 = TermDefinition.Instance.Accept;
        string button2 = TermDefinition.Instance.Back;
        string text = string.Format(TermDefinition.Instance.PresentReceiveConfirmMessage, presentItem.PresentName);
        GameModel.Current.ShowDialog(text,
            new CommonDialogWindow.ButtonStruct(button1, f =>
            {
                ReceivePresentItem(new List<int> { presentItem.PresentId }, false, false);
                GameModel.Current.CloseDialog();
            }, null), //ここはこれで良い(Okを押した時のイベント有)
            new CommonDialogWindow.ButtonStruct(button2, f =>
            {
                GameModel.Current.CloseDialog();
            }, null)); //ここはこれで良い(キャンセルを押した時のイベント有)
    }

    /// <summary>
    /// Receives the given present ids through the model. isShowCompleteDialog adds a summary
    /// afterwards, and isExcessResourceReceive is true only on the retry that follows the
    /// resource-limit warning.
    /// </summary>
    private void ReceivePresentItem(List<int> requestIds, bool isShowCompleteDialog, bool isExcessResourceReceive)
    {
        // An empty selection can only come from ContinuousReceive. Closing this notice reopens the
        // category dialog so the player can choose again.
        if (requestIds.Count == 0)
        {
            //選択されていない場合
            string button2 = TermDefinition.Instance.Close;
            string text = TermDefinition.Instance.NotSelectPresent;
            GameModel.Current.ShowDialog(text,
                new CommonDialogWindow.ButtonStruct(button2, f =>
                {
                    GameModel.Current.CloseDialog();
                    ShowContinuousDialog();
                }, null), null);
            return;
        }

        GameModel.Current.IndicatorController.BeginIndicator();
        GameModel.Current.Present.ReceivePresentItem(requestIds, isExcessResourceReceive).OnComplete(t =>
        {
            // The indicator is ended and the open dialog closed before any result is handled,
            // error or not.
            GameModel.Current.IndicatorController.EndIndicator();
            GameModel.Current.CloseDialog();
            if (t.Error == null)
            {
                //獲得リソースが上限に達するとき。
                if (t.Result.IsExcessResourceWarning)
                {
                    // Nothing is redrawn on this path. The list is refreshed once the player
                    // confirms and the retry completes.
                    ShowExcessResourceWarningDialog(requestIds, isShowCompleteDialog);
                    return;
                }

                // Set after any successful receive that needs no confirmation.
                GameModel.Current.SceneChanger.ChangedSynchronize = true;
                if (isShowCompleteDialog)
                {
                    string text = string.Format(TermDefinition.Instance.PresentReceivedMessage, t.Result.ReceivedPresentIds.Count);

                    // Example: 10 requested and 7 received appends the warning after the count of
                    // 7.
                    if (requestIds.Count > t.Result.ReceivedPresentIds.Count)
                    {
                        //であい破棄に空きが無くて途中で、受け取りが終了してしまった場合。
                        text += "[#FF3C3C]" + TermDefinition.Instance.NotCardReceivedWaring;
                    }
                    string button2 = TermDefinition.Instance.Close;
                    GameModel.Current.ShowDialog(text,
                        new CommonDialogWindow.ButtonStruct(button2, f =>
                        {
                            GameModel.Current.CloseDialog();
                        }, null), null);
                }
            }
            // Runs for errors and successes alike. It stays on the pager's current page without
            // scrolling; DisplaySortData steps back a page if that page is now past the end.
            DisplaySortData((PresentBoxModel.PresentSortOrder)currentOrder.Type, radioPager.CurrentPage, false);
        });
    }

    /// <summary>
    /// Collects the ids of all presents in the model's list that match the checked categories, then
    /// receives them with a completion dialog.
    /// </summary>
    private void ContinuousReceive(
        bool GR,
        bool UR,
        bool SR,
        bool R,
        bool UC,
        bool Ticket,
        bool Resource,
        bool Other)
    {
        List<int> ContinuousReceiveIds = new List<int>();

        foreach (var present in GameModel.Current.Present.PresentItemList)
        {
            // Presents without a card number are looked up as -1.
            var cardMaster = GameModel.Current.Master.GetCardMaster(present.CardNumber.HasValue ? present.CardNumber.Value : -1);
            // In this else-if chain each present is added at most once. A card present whose
            // rarity is unchecked can still match a PresentType flag further down.
            if (GR && cardMaster != null && cardMaster.Rarity == Rarity.GeruRare)
            {
                ContinuousReceiveIds.Add(present.PresentId);
            }
            else if (UR && cardMaster != null && cardMaster.Rarity == Rarity.UltraRare)
            {
                ContinuousReceiveIds.Add(present.PresentId);
            }
            else if (SR && cardMaster != null && cardMaster.Rarity == Rarity.SuperRare)
            {
                ContinuousReceiveIds.Add(present.PresentId);
            }
            else if (R && cardMaster != null && cardMaster.Rarity == Rarity.Rare)
            {
                ContinuousReceiveIds.Add(present.PresentId);
            }
            else if (UC && cardMaster != null && cardMaster.Rarity == Rarity.Uncommon)
            {
                ContinuousReceiveIds.Add(present.PresentId);
            }
            else if (Ticket && present.PresentType == 1)
            {
                ContinuousReceiveIds.Add(present.PresentId);
            }
            else if (Resource && present.PresentType == 2)
            {
                ContinuousReceiveIds.Add(present.PresentId);
            }
            else if (Other && present.PresentType == 3)
            {
                ContinuousReceiveIds.Add(present.PresentId);
            }
        }
        // An empty result shows the "nothing selected" notice inside ReceivePresentItem.
        ReceivePresentItem(ContinuousReceiveIds, true, false);
    }

    /// <summary>
    /// リソース上限に達するときに受け取るかどうかの確認ダイアログ
    /// </summary>
    /// <param name="requestIds"></param>
    /// <param name="isShowCompleteDialog"></param>
    private void ShowExcessResourceWarningDialog(List<int> requestIds, bool isShowCompleteDialog)
    {
        string text = string.Empty;
        text += "[#FF3C3C]" + TermDefinition.Instance.ExcessResourceWarning + "\n\n";

        // Lists only the requested presents whose PresentType is 2, the same type the Resource
        // flag selects.
        foreach (int requestId in requestIds)
        {
            PresentItem presentResult = GameModel.Current.Present.PresentItemList.Find(x => x.PresentId == requestId && x.PresentType == 2);
            if (presentResult != null)
            {
                text += "[#24162A]" + presentResult.PresentName + "\n";
            }
        }

        GameModel.Current.ShowDialog(text,
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Receive, f =>
            {
                GameModel.Current.CloseDialog();
                // Retries the same ids with resource overflow allowed. Close only dismisses the
                // dialog, so nothing is received and the list is not redrawn.
                ReceivePresentItem(requestIds, isShowCompleteDialog, true);
            }, null),
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, f =>
            {
                GameModel.Current.CloseDialog();
            }, null),
            CommonDialogWindow.AlignmentType.Center);
    }

    /// <summary>
    /// Called from a row's card button. The detail panel is activated before its parameters are
    /// set.
    /// </summary>
    private void ShowCardInfo(int cardNumber, int? abilityId)
    {
        Utility.SetActiveRecursively(cardDetailInfo.gameObject, true);
        cardDetailInfo.SetParams(cardNumber, abilityId);
    }

    private void OnPressBack(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Back();
        }
    }

    private void OnPressHistory(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The flag is set before the scene change so the "Mail" scene can read it.
            GameModel.Current.HtmlData.ShowPresentHistry=true;
            GameModel.Current.SceneChanger.Change("Mail");
        }
    }

    /// <summary>
    /// Builds a new option row from the prefab each time it opens. Both buttons save the check
    /// state before closing, so the same choices can be read again.
    /// </summary>
    private void ShowContinuousDialog()
    {
        List<IUIListObject> listItems = new List<IUIListObject>();
        GameObject item = (GameObject)Instantiate(ReceiveOptionPrefab);
        listItems.Add(item.GetComponent<UIListItemContainer>());

        ReceiveOption option = item.GetComponent<ReceiveOption>();

        GameModel.Current.ShowDialog(
            TermDefinition.Instance.ContinuousReceiveItemSelect,
            listItems,
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Receive, s =>
            {
                option.SaveCheckStatus();
                // The eight checks are passed in ContinuousReceive's parameter order.
                ContinuousReceive(
                    option.IsCheckStatus(ReceiveOption.ItemType.GR),
                    option.IsCheckStatus(ReceiveOption.ItemType.UR),
                    option.IsCheckStatus(ReceiveOption.ItemType.SR),
                    option.IsCheckStatus(ReceiveOption.ItemType.R),
                    option.IsCheckStatus(ReceiveOption.ItemType.UC),
                    option.IsCheckStatus(ReceiveOption.ItemType.Ticket),
                    option.IsCheckStatus(ReceiveOption.ItemType.Resource),
                    option.IsCheckStatus(ReceiveOption.ItemType.Other));
                GameModel.Current.CloseDialog();
            },null),
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, s =>
            {
                option.SaveCheckStatus();
                GameModel.Current.CloseDialog();
            }, null),
            CommonDialogWindow.DialogSize.Wide,
            CommonDialogWindow.AlignmentType.Center, null, null);
    }

    private void OnPressContinuous(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            ShowContinuousDialog();
        }
    }

    private void OnPressSortButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The sort dialog gets the full option list and the current order. Its confirm
            // callback hands back a string that ExecSort parses, and both paths only hide the
            // panel afterwards.
            var dialog = sortDialogPanel.GetComponent<SortDialogWindow>();
            dialog.SetDialogData(TermDefinition.Instance.SortOrderDialogText, orderSettingList, currentOrder,
                new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.SortOrderAscButtonText, f =>
                {
                    ExecSort(f);
                    Utility.SetActiveRecursively(sortDialogPanel.gameObject, false);
                }, null), () =>
                {
                    Utility.SetActiveRecursively(sortDialogPanel.gameObject, false);
                });
        }
    }

    /// <summary>
    /// Applies the option at the parsed position, saves its Type for the next Start, and redraws
    /// from page 0 at the top.
    /// </summary>
    private void ExecSort(string orderStr)
    {
        int id = 0;
        // A string that does not parse leaves id at 0, so the first option is chosen.
        int.TryParse(orderStr, out id);

        currentOrder = orderSettingList.ElementAt(id);

        PlayerPrefs.SetInt(PresentSortOrderStr, currentOrder.Type);
        PlayerPrefs.Save();
        sortButtonOrder.Text = "[#24162A]" + currentOrder.Name;

        DisplaySortData((PresentBoxModel.PresentSortOrder)currentOrder.Type, 0, true);
    }

    /// <summary>
    /// Keeps the current order and shows the chosen page from its top.
    /// </summary>
    void radioPager_PageChanged(int currentPage)
    {
        DisplaySortData((PresentBoxModel.PresentSortOrder)currentOrder.Type, currentPage, true);
    }
}
