/*
 * Scroll list that creates its slider from a prefab when none is assigned, places it beside the
 * view (to the right for vertical lists, below for horizontal ones) and sizes the knob to the
 * visible fraction of the content.
 */
using UnityEngine; public class CommonUIScrollList:UIScrollList{
[SerializeField]private GameObject sliderPrefab;[SerializeField]private bool scrollToZero=true;[SerializeField]
private float sliderOffset=4f;private const float sliderWidth=8f;private float scrollbarWidth,scrollbarHeight;
/// <summary>
/// The prefab copy is parented and reset to identity so its placement comes only from
/// SetupSliderPosition.
/// </summary>
protected override void Awake(){base.Awake();if(slider==null&&sliderPrefab!=null){var obj=Instantiate(sliderPrefab)as GameObject;
obj.transform.parent=transform;obj.transform.localPosition=Vector3.zero;obj.transform.localRotation=Quaternion.identity;
obj.transform.localScale=Vector3.one;slider=obj.GetComponent<UISlider>();}}protected override void Start(){base.Start();
SetupSliderPosition();}protected void SetupSliderPosition(){if(slider!=null){var vec=new Vector3();if(orientation==ORIENTATION.VERTICAL){
// A vertical bar is rotated 270 degrees and given the view height as its length, so one horizontal
// slider prefab serves both orientations.
scrollbarWidth=viewableArea.y;scrollbarHeight=sliderWidth;slider.transform.localRotation=Quaternion.Euler(new Vector3(0f,0f,270f));
vec=new Vector3((viewableArea.x/2f)+sliderOffset,0f,-0.1f);}else{scrollbarWidth=viewableArea.x;scrollbarHeight=sliderWidth;
vec=new Vector3(0f,-((viewableArea.y/2f)+sliderOffset),-0.1f);}slider.transform.localPosition=vec;slider.SetSize(scrollbarWidth,scrollbarHeight);
}}protected override void UpdateContentExtents(float change){base.UpdateContentExtents(change);if(slider!=null){slider.knobSize.y=sliderWidth;
var knobExtends=new Vector2(0f,0f);float num;if((ContentExtents>viewableArea.y)&&(orientation==ORIENTATION.VERTICAL)){
// Knob length is the view length divided by the content-to-view ratio: content 600 in a 300 view
// gives 150. When the content fits, the knob width stays 0 and CommonScrollBar hides the knob by
// scaling it to zero.
num=ContentExtents/viewableArea.y;knobExtends=new Vector2(viewableArea.y/num,slider.knobSize.y);}else if((ContentExtents>viewableArea.x)&&
(orientation==ORIENTATION.HORIZONTAL)){num=ContentExtents/viewableArea.x;knobExtends=new Vector2(viewableArea.x/num,slider.knobSize.y);
}slider.GetComponent<CommonScrollBar>().SetPosition(knobExtends.x,knobExtends.y);}}public override void OnEnable(){if(scrollToZero){
// With scrollToZero on, the list returns to its start every time it is enabled.
ScrollListTo(0f);}}public int IndexOf(UIListItemContainer item){return items.IndexOf(item);}public bool IsScrolling{get{return isScrolling;
}}public void HideSlider(bool hide){if(slider!=null){Utility.SetActiveRecursively(slider.gameObject,!hide);}}}
