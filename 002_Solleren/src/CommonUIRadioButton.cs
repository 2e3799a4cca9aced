/*
 * Radio button that greys its label in state index 2 and keeps it white in states 0, 1, 3 and 4,
 * and skips the transition when the computed control state equals the current one.
 */
using UnityEngine; [AddComponentMenu("TSS/CommonUIRadioButton")]public class CommonUIRadioBtn:UISlicedSpriteRadioBtn{
private readonly Color defaultColor=new Color(1f,1f,1f,1f);private readonly Color disabledColor=new Color(0.78f,0.78f,0.78f,1f);
public bool IsActive{get;private set;}public override void Hide(bool tf){base.Hide(tf);IsActive=!tf;}public override void SetState(int index){
base.SetState(index);if(spriteText!=null){switch(index){case 0:spriteText.Color=defaultColor;break;case 1:spriteText.Color=defaultColor;
break;case 2:spriteText.Color=disabledColor;break;case 3:spriteText.Color=defaultColor;break;case 4:spriteText.Color=defaultColor;break;}}}
/// <summary>
/// Computes the state the base would enter (Disabled, otherwise True or False by btnValue) so that
/// a change to the same state does not replay its transition.
/// </summary>
protected override void SetButtonState(bool suppressTransition){var suppress=suppressTransition;var curState=state;var nextState=controlIsEnabled?(btnValue?
CONTROL_STATE.True:CONTROL_STATE.False):CONTROL_STATE.Disabled;if(curState==nextState){suppress=true;}base.SetButtonState(suppress);}}
