/*
 * List entry that holds one option and shows its name; setting Option updates the label too.
 */
using UnityEngine;  using Solleren.TSS;public class CommonSelectScrollListItem:MonoBehaviour{
[SerializeField]private SpriteText text;private CommonSelectScrollList.Option option;public CommonSelectScrollList.Option Option{get{return option;}
set{text.Text=value.Name;option=value;}}}
