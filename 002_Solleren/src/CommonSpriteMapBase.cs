/*
 * Applies the attached sprite's UVs once on start, using the rect at SpriteIndex in
 * SpriteUVsArray; subclasses override both, and the base uses a single full-texture rect.
 */
using UnityEngine;  [ExecuteInEditMode()]public class CommonSpriteMapBase:MonoBehaviour{private readonly Rect[]spriteUVs=new Rect[]{new Rect(0,0,1f,1f),};
protected virtual Rect[]SpriteUVsArray{get{return spriteUVs;}}protected virtual int SpriteIndex{get{return 0;}}private void Awake(){}
private void Start(){UpdateSpriteUVs();}private void Update(){}protected void UpdateSpriteUVs(){var mapSprite=GetComponent<SimpleSprite>();mapSprite.SetUVs(SpriteUVsArray[SpriteIndex]);}}
