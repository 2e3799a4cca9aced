/*
 * Pager placed at a scroll list's edge that switches between an idle state, showing the arrow and
 * a flick prompt, and a loading state, showing a spinning icon and a loading message. Icons are
 * shown or hidden by moving them along z rather than deactivating them, and the loading icon spins
 * only while ShowLoadingIcon's flag is on.
 */
using UnityEngine;public class CommonScrollPager:MonoBehaviour{[SerializeField]private SpriteText message;[SerializeField]private SimpleSprite arrowIcon;
[SerializeField]private SimpleSprite loadingIcon;private bool isLoadingAnimating=false;public CommonScrollPager.Direction ArrowDirection;private void Update(){
// Spins 80 degrees per second around z, kept frame-rate independent by deltaTime; a Top pager's
// arrow is turned 180 degrees, a Bottom one's is left at 0.
if(isLoadingAnimating){loadingIcon.gameObject.transform.Rotate(0f,0f,Time.deltaTime*80f);}}private float ArrowZRotation{get{return ArrowDirection==Direction.Top?180f:0f;}}
public void StopLoading(){ShowArrowIcon();HideLoadingIcon();arrowIcon.gameObject.transform.localRotation=Quaternion.Euler(0f,0f,ArrowZRotation);
message.Text=TermDefinition.Instance.ScrollPagerMessageBeforeFlicking;}public void StartLoading(){HideArrowIcon();ShowLoadingIcon();message.Text=TermDefinition.Instance.ScrollPagerMessageAfterFlicking;
}private void ShowArrowIcon(){arrowIcon.gameObject.transform.localPosition=new Vector3(arrowIcon.gameObject.transform.localPosition.x,
arrowIcon.gameObject.transform.localPosition.y,-0.01f);}private void HideArrowIcon(){arrowIcon.gameObject.transform.localPosition=
new Vector3(arrowIcon.gameObject.transform.localPosition.x,arrowIcon.gameObject.transform.localPosition.y,100f);}
/// <summary>
/// A z of -0.01 shows an icon; the Hide methods push it back to z 100 instead.
/// </summary>
private void ShowLoadingIcon(){loadingIcon.gameObject.transform.localPosition=new Vector3(loadingIcon.gameObject.transform.localPosition.x,
loadingIcon.gameObject.transform.localPosition.y,-0.01f);isLoadingAnimating=true;}private void HideLoadingIcon(){
loadingIcon.gameObject.transform.localPosition=new Vector3(loadingIcon.gameObject.transform.localPosition.x,loadingIcon.gameObject.transform.localPosition.y,100f);
isLoadingAnimating=false;}public enum Direction{Top,Bottom,}}
