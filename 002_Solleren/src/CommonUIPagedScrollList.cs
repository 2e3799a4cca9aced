/*
 * Scroll list that pages through PageItemData, highest key first, numberPerPage items at a time.
 * It keeps a top edge item, a bottom edge item and a margin item, and inserts page items between
 * the two edges. Scrolling past either edge while not loading shows that edge's pager spinner,
 * turns off touch scrolling and raises an event through the registered delegate. A page load
 * through TurnToPage ends the loading state via StopLoading. The margin item is stretched so that
 * short content still fills the view.
 */
using System.Collections.Generic;using UnityEngine; public class CommonUIPagedScrollList:CommonUIScrollList{
public enum Event{TopEdgeLoadingStart,BottomEdgeLoadingStart,}public delegate void PagedScrollListDelegate(CommonUIPagedScrollList.Event evt);[SerializeField]
private int numberPerPage=20;[SerializeField]private UIListItemContainer topEdgeListItem;[SerializeField]private UIListItemContainer bottomEdgeListItem;
[SerializeField]private UIListItemContainer marginListItem;[SerializeField]private CommonScrollPager pagerPrefab;[SerializeField]
private UIListItemContainer pageItemPrefab;private PagedScrollListDelegate pagedScrollListDel;public Dictionary<int,string>PageItemData=new Dictionary<int,string>();
/// <summary>
/// While isLoading is set, LateUpdate only stamps lastTime and skips the base update, and Update
/// skips its edge checks; isFlicked latches until the list settles back inside the edges.
/// </summary>
private CommonScrollPager topPager;private CommonScrollPager bottomPager;private bool isLoading=false;private bool isFlicked=false;
/// <summary>
/// The order of adds matters: top edge, bottom edge, then margin, so a page item inserted at index
/// 1 sits under the top edge and one inserted at Count-2 sits above the bottom edge.
/// </summary>
private List<int>pageItemKeys=new List<int>();private float edgeListItemSize=0f;protected override void Awake(){AddItem(topEdgeListItem);
topPager=Instantiate(pagerPrefab)as CommonScrollPager;topPager.gameObject.transform.parent=topEdgeListItem.gameObject.transform;
topPager.gameObject.transform.localPosition=new Vector3(0f,14f,0f);topPager.ArrowDirection=CommonScrollPager.Direction.Top;topEdgeListItem.AddChild(topPager.gameObject);
bottomPager=Instantiate(pagerPrefab)as CommonScrollPager;bottomPager.gameObject.transform.parent=bottomEdgeListItem.gameObject.transform;
bottomPager.gameObject.transform.localPosition=new Vector3(0f,-14f,0f);bottomPager.ArrowDirection=CommonScrollPager.Direction.Bottom;
bottomEdgeListItem.AddChild(bottomPager.gameObject);AddItem(bottomEdgeListItem);AddItem(marginListItem);if(orientation==ORIENTATION.HORIZONTAL){
// The bottom edge item's extent on the scroll axis becomes the overscroll threshold that Update
// compares the mover's position against.
edgeListItemSize=bottomEdgeListItem.TopLeftEdge.x-bottomEdgeListItem.BottomRightEdge.x;}else{edgeListItemSize=bottomEdgeListItem.TopLeftEdge.y-
bottomEdgeListItem.BottomRightEdge.y;}}protected override void Start(){StopLoading();}public override void OnEnable(){StopLoading();}public void ClearPageItems(){
// Removes every item except the two edges and the margin, and forgets the loaded keys so the next
// page starts from the beginning.
ResetMargin();pageItemKeys.Clear();var itemList=items.FindAll(i=>!i.Equals(topEdgeListItem)&&!i.Equals(bottomEdgeListItem)&&!i.Equals(marginListItem));
for(var i=0;i<itemList.Count;i++){RemoveItem(itemList[i],true);}}public void AddPageItem(UIListItemContainer item,bool last){ResetMargin();
// With items [top, ..., bottom, margin], Count-2 is the bottom edge's index, so a last item lands
// just above it.
if(last){InsertItem(item,Count-2);}else{InsertItem(item,1);}}public void StopLoading(){topPager.gameObject.SetActive(false);
// Only the top pager is deactivated here; Update reactivates it when a top flick starts. Touch
// scrolling, turned off in Update, is restored.
topPager.StopLoading();bottomPager.StopLoading();isLoading=false;touchScroll=true;}public bool RefreshPage(){ClearPageItems();
return TurnToPage(0);}public bool TurnToNextPage(){return TurnToPage(1);}public bool TurnToPrevPage(){return TurnToPage(-1);
}public override void LateUpdate(){if(isLoading){lastTime=Time.realtimeSinceStartup;}else{base.LateUpdate();}}public void SetPagedScrollListDelegate(PagedScrollListDelegate del){
pagedScrollListDel=del;}private bool TurnToPage(int page){
// Keys are sorted descending: keys {3,7,5} give [7,5,3].
if(PageItemData.Count==0){return false;}var idList=new List<KeyValuePair<int,string>>(PageItemData);idList.Sort((a,b)=>(b.Key-a.Key));
// Page 0 loads from index 0; a forward page continues after the last, lowest, loaded key. With no
// keys loaded, keyvalue is 0; unless 0 is a key, Find returns the default pair, IndexOf gives -1
// and startIndex becomes 0.
var startIndex=0;var loadCount=numberPerPage;if(page==0){startIndex=0;}else if(page>0){var keyvalue=0;if(pageItemKeys!=null&&pageItemKeys.Count!=0){
keyvalue=pageItemKeys[pageItemKeys.Count-1];}startIndex=(idList.IndexOf(idList.Find(x=>x.Key==keyvalue)))+1;}else{var keyvalue=0;
// A backward page anchors on the first, highest, loaded key; if that key is at index 0 there is
// nothing earlier and the call returns false.
if(pageItemKeys!=null&&pageItemKeys.Count!=0){keyvalue=pageItemKeys[0];}var nowIndex=idList.IndexOf(idList.Find(x=>x.Key==keyvalue));
// With numberPerPage 20: nowIndex 30 gives startIndex 10 and 20 items; nowIndex 12 gives -8, which
// is clamped to 0 with loadCount 12, so only the items before the current first one load.
if(nowIndex==0){return false;}startIndex=nowIndex+(page*numberPerPage);if(startIndex<0){startIndex=0;loadCount=nowIndex;}}
// Near the end the count shrinks to what is left: 45 entries from index 40 load 5.
if(idList.Count-startIndex<numberPerPage){loadCount=idList.Count-startIndex;}var targetList=idList.GetRange(startIndex,loadCount);
// Backward items are reversed because each one is inserted at index 1 and pushes earlier inserts
// down; after reversal the screen still reads in descending key order, and SetData gets each
// item's display position.
if(targetList.Count==0){return false;}if(page<0){targetList.Reverse();}var count=0;foreach(var data in targetList){var item=Instantiate(pageItemPrefab)
as UIListItemContainer;item.GetComponent<CommonPagedScrollListItem>().SetData(data.Value,page<0?targetList.Count-1-count:count);AddPageItem(item,(page>=0));
// Keys stay sorted descending, so index 0 and the last index give the highest and lowest loaded
// keys for the next TurnToPage.
pageItemKeys.Add(data.Key);count=count+1;}pageItemKeys.Sort((x,y)=>y.CompareTo(x));SetupSliderPosition();isScrolling=false;
// The margin is updated every frame, even while loading; edge detection waits until loading ends,
// so one flick raises one event.
StopLoading();return true;}private void Update(){UpdateMargin();if(isLoading){return;}float pos;if(orientation==ORIENTATION.HORIZONTAL){
pos=mover.gameObject.transform.localPosition.x;}else{pos=mover.gameObject.transform.localPosition.y;}if(!isFlicked){if(pos<-edgeListItemSize){
// A position below -edgeListItemSize triggers the top pager, and one beyond edgeListItemSize plus
// amtOfPlay triggers the bottom pager.
topPager.gameObject.SetActive(true);isFlicked=isLoading=true;touchScroll=false;topPager.StartLoading();OnFlickEdge(Event.TopEdgeLoadingStart);
}else if(pos>(edgeListItemSize+amtOfPlay)){isFlicked=isLoading=true;touchScroll=false;bottomPager.StartLoading();
// The latch is cleared only once the position is back inside both thresholds.
OnFlickEdge(Event.BottomEdgeLoadingStart);}}else if(-edgeListItemSize<=pos&&pos<=(edgeListItemSize+amtOfPlay)){
isFlicked=false;}}private void UpdateMargin(){if(amtOfPlay>0){return;}var size=spacingAtEnds?itemSpacingActual*2+extraEndSpacingActual*2:
extraEndSpacingActual*2;var bgSprite=marginListItem.transform.FindChild("CommonColumnBG").GetComponent<SimpleSprite>();
// Margin sizing is skipped when amtOfPlay is positive. Otherwise the margin length is view length
// plus end spacing minus content extents plus 1, so a view of 400 with spacing 10 and content 300
// gives 111; the slider is then hidden.
float length;if(orientation==ORIENTATION.HORIZONTAL){length=viewableAreaActual.x+size-ContentExtents+1;bgSprite.SetSize(length,100f);
}else{length=viewableAreaActual.y+size-ContentExtents+1;bgSprite.SetSize(100f,length);}RepositionItems();HideSlider(true);
}private void ResetMargin(){var bgSprite=marginListItem.transform.FindChild("CommonColumnBG").GetComponent<SimpleSprite>();bgSprite.SetSize(0f,0f);
// SetHeight first scrolls to item 1, the first page item, and then changes the view height,
// recomputes the camera, clipping, slider and item positions, and resizes the collider to match.
HideSlider(false);}private void OnFlickEdge(Event evt){if(pagedScrollListDel!=null){pagedScrollListDel(evt);}}public void SetHeight(float height){
ScrollToItem(1,0f);viewableArea.y=height;SetupCameraAndSizes();CalcClippingRect();SetupSliderPosition();RepositionItems();
GetComponent<BoxCollider>().size=new Vector2(viewableArea.x,viewableArea.y);}}
