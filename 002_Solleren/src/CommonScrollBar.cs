/*
 * Slider whose knob layers stay centered; SetPosition resizes the knob and its layers, hides them
 * by zero scale when the width is 0, and sets the edge stop to half the width before repositioning
 * the knob.
 */
using UnityEngine;public class CommonScrollBar:UISlider{public override void Start(){base.Start();foreach(var layer in knobLayers){layer.transform.localPosition=
new Vector3(0f,0f,0f);}}public void SetPosition(float width,float height){knobSize.x=width;knobSize.y=height;foreach(var layer in knobLayers){layer.SetSize(width,height);
layer.transform.localPosition=new Vector3(0f,0f,0f);layer.transform.localScale=width!=0f?Vector3.one:Vector3.zero;}stopKnobFromEdge=width/2f;
if(knob!=null){knob.transform.localPosition=CalcKnobStartPos();}}}
