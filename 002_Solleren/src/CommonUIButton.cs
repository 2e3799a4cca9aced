/*
 * Button that greys its label when disabled and keeps it white otherwise, and can ignore repeat
 * taps: a tap starts a timed task that blocks further taps for invlidTime seconds.
 */
using System.Collections; using Solleren.TSS.Models; using Solleren.IteratorTasks; using UnityEngine; [AddComponentMenu("TSS/CommonUIButton")]public class CommonUIButton:UISlicedSpriteButton{private bool isSuppressing=false;
private readonly Color defaultColor=new Color(1f,1f,1f,1f);private readonly Color disabledColor=new Color(0.78f,0.78f,0.78f,1f);
[SerializeField]private bool suppressButtonMashing=true;[SerializeField]private float invlidTime=0.5f;public bool IsActive{get;private set;}
/// <summary>
/// IsActive follows the last Hide call, so a hidden button reports inactive.
/// </summary>
public override void Hide(bool tf){base.Hide(tf);IsActive=!tf;}public override void SetControlState(CONTROL_STATE s){base.SetControlState(s);
if(s==CONTROL_STATE.OVER){spriteText.Color=defaultColor;}else if(s==CONTROL_STATE.ACTIVE){spriteText.Color=defaultColor;}
else if(s==CONTROL_STATE.DISABLED){spriteText.Color=disabledColor;}else{spriteText.Color=defaultColor;}}
/// <summary>
/// A tap during suppression returns before base.OnInput, so the base never sees it; non-tap events
/// always pass through.
/// </summary>
public override void OnInput(ref POINTER_INFO ptr){if(suppressButtonMashing&&ptr.evt==POINTER_INFO.INPUT_EVENT.TAP){if(isSuppressing){return;}
GameModel.Current.StartTask(new Task(SuppressButtonMashing()));}base.OnInput(ref ptr);}private IEnumerator SuppressButtonMashing(){isSuppressing=true;
yield return new WaitForSeconds(invlidTime);isSuppressing=false;}}
