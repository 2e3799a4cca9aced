/*
 * Wraps a snapping scroll list as a picker of name/value options. SetOptions rebuilds the items,
 * one per option, and scrolls to the first. The selected option is whichever item is currently
 * snapped, and each snap reports that item's option to the registered delegate.
 */
using System.Collections.Generic;using Solleren.TSS;using UnityEngine; public class CommonSelectScrollList:MonoBehaviour{
/// <summary>
/// Options compare field by field, so IndexOf in ScrollToOption finds an equal name/value pair and
/// takes the first of any duplicates.
/// </summary>
private List<Option>options=new List<Option>();public struct Option{public string Name;public string Value;public Option(string name,string value){Name=name;Value=value;}}
[SerializeField]private UIScrollList scrollList;[SerializeField]private Prefab listItemPrefab;private SelectedOptionChangedDelegate selectedOptionChangedDelegate;
public bool IsSelected{get{return SelectedOption.HasValue;}}public Option?SelectedOption{ get{
// Returns null while nothing is snapped, which makes IsSelected false.
return scrollList.SnappedItem!=null?scrollList.SnappedItem.gameObject.GetComponent<CommonSelectScrollListItem>().Option:new Option?();}}private void Awake(){
// Registered in Awake so snaps are observed from the start, before any options are set.
scrollList.AddItemSnappedDelegate(OnItemSnapped);}public void SetOptions(List<Option>options){this.options=options;UpdateScrollListItems();}
public void ScrollToOption(Option option){var index=options.IndexOf(option);scrollList.ScrollToItem(scrollList.GetItem(index),0f);}
public delegate void SelectedOptionChangedDelegate(Option option);public void SetSelectedOptionChangedDelegate(SelectedOptionChangedDelegate del){
// An empty option list just clears the items and does no scrolling.
selectedOptionChangedDelegate=del;}private void UpdateScrollListItems(){ClearScrollListItems();if(options.Count==0){return;}
foreach(var option in options){AddScrollListItem(option);}scrollList.ScrollToItem(scrollList.GetItem(0),0f);}private void ClearScrollListItems(){
// ClearList is called only when items exist.
if(scrollList.Count>0){scrollList.ClearList(true);}}private void AddScrollListItem(Option option){var item=Utility.InstantiateGetComponent<UIListItemContainer>(gameObject,
listItemPrefab.gameObject);item.GetComponent<CommonSelectScrollListItem>().Option=option;scrollList.AddItem(item);}
private void OnItemSnapped(IUIListObject item){var selectedOption=item.gameObject.GetComponent<CommonSelectScrollListItem>().Option;
// Snaps that happen before a delegate is set are dropped.
if(selectedOptionChangedDelegate!=null){selectedOptionChangedDelegate(selectedOption);}}}
