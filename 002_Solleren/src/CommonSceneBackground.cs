/*
 * Fills a scene's title and subtitle labels on start. With no titleName set, the pair is looked up
 * by the loaded level's name in the shared constants table; otherwise titleName selects a pair
 * from the local panel table. A key found in neither table leaves both labels empty. The subtitle
 * is then placed just to the right of the rendered title.
 */
using System.Collections.Generic;using Solleren.TSS.Constant;using UnityEngine; using Text=TermDefinition;public class CommonSceneBackground:MonoBehaviour{private const float subTitleOffsetX=5f;private const float subTitleOffsetY=3.6f;
[SerializeField]private string titleName;[SerializeField]private SpriteText title;[SerializeField]private SpriteText subTitle;private Dictionary<string,SceneTitle>panelTitleTable;private Dictionary<string,SceneTitle>PanelTitleTable{get{
// Built lazily on first access, so the term texts are read only then; NonTitle maps to two empty
// strings, which clears both labels.
return panelTitleTable??(panelTitleTable=new Dictionary<string,SceneTitle>{{"NonTitle",new SceneTitle(string.Empty,string.Empty)},
{"InitialCardSelection",new SceneTitle(Text.Instance.Title_InitialCardSelection,Text.Instance.SubTitle_InitialCardSelection)},
{"LocationSelection",new SceneTitle(Text.Instance.Title_LocationSelection,Text.Instance.SubTitle_LocationSelection)},
{"UserNameEntry",new SceneTitle(Text.Instance.Title_PlayerNameEntry,Text.Instance.SubTitle_PlayerNameEntry)},
{"InputTransferCode",new SceneTitle(Text.Instance.Title_InputTransferCode,Text.Instance.SubTitle_InputTransferCode)},
{"TakeOverCardsConfirmation",new SceneTitle(Text.Instance.Title_TakeOverCardsConfirmation,string.Empty)},});}}private void Start(){SceneTitle cSceneTitle=null;
var cTitle=string.Empty;var cSubTitle=string.Empty;if(string.IsNullOrEmpty(titleName)){if(Constants.SceneTitleTable.TryGetValue(Application.loadedLevelName,out cSceneTitle)){
cTitle=cSceneTitle.Title;cSubTitle=cSceneTitle.SubTitle;}}else if(PanelTitleTable.TryGetValue(titleName,out cSceneTitle)){cTitle=cSceneTitle.Title;cSubTitle=cSceneTitle.SubTitle;}
// The title text is set before measuring because the subtitle offset uses its TotalWidth: a title
// 120 wide at x=10 puts the subtitle at x=135, with 3.6 added to y.
title.Text=cTitle;var pos=title.transform.localPosition;pos.x+=title.TotalWidth+subTitleOffsetX;pos.y+=subTitleOffsetY;subTitle.transform.localPosition=pos;subTitle.Text=cSubTitle;}}
