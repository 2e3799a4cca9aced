/*
 * Lists the tactics currently in effect in a scroll list. ShowWarTacticsList resizes the list to
 * the number of entries in the map model's EffectualTactics. It then looks up each entry's master
 * record and fills the row, or shows a notice when there are no entries. Both close buttons call
 * the action passed to the latest ShowWarTacticsList call.
 */
using System;
using UnityEngine;
using Solleren.TSS.Models;

public class WarTacticsEffectualListWindow : MonoBehaviour
{
    [SerializeField]
    CommonPanelBackground background;
    [SerializeField]
    UIScrollList scrollList;
    [SerializeField]
    GameObject warTacticsEffectualListItemPrefab;
    [SerializeField]
    SpriteText heading;
    [SerializeField]
    SpriteText notice;
    [SerializeField]
    CommonUIButton closeButton;

    /// <summary>
    /// Null until ShowWarTacticsList runs, so taps before then do nothing.
    /// </summary>
    Action closeFunc;

    void Start()
    {
        background.CloseButton.SetInputDelegate( OnCloseButton );
        background.Title = TermDefinition.Instance.WarTacticsEffectualListTitle;
        heading.Text = TermDefinition.Instance.WarTacticsEffectualListHeading;

        closeButton.SetInputDelegate( OnCloseButton );
    }

    public void ShowWarTacticsList( Action close )
    {
        closeFunc = close;

        var tacticsList = GameModel.Current.War.MapModel.EffectualTactics;

        // リストアイテムのインスタンス数を調整する。
        var listObjectCount = tacticsList.Count;
        // Rows are reused across calls: surplus rows are removed from the end and destroyed, and
        // missing ones are instantiated from the prefab, so 3 rows and 5 tactics add 2.
        if ( listObjectCount < scrollList.Count )
        {
            for ( int i = scrollList.Count; i >= listObjectCount; i-- )
            {
                scrollList.RemoveItem( i, true ); // 破棄
            }
        }
        else
        {
            for ( int i = scrollList.Count; i < listObjectCount; i++ )
            {
                var obj = Instantiate( warTacticsEffectualListItemPrefab ) as GameObject;
                var item = obj.GetComponent< UIListItemContainer >();
                scrollList.AddItem( item );
            }
        }
        
        if ( tacticsList.Count == 0 )
        {
            notice.Text = TermDefinition.Instance.WarTacticsEffectualNotExist;
            notice.Hide( false );
        }
        else
        {
            notice.Hide( true );

            for ( int i = 0; i < tacticsList.Count; i++ )
            {
                var uiObject = scrollList.GetItem( i );
                // Each entry's Value is passed to GetWarTacticsMaster to get the record shown in
                // row i.
                var master = GameModel.Current.War.GetWarTacticsMaster( tacticsList[ i ].Value );
                var item = uiObject.gameObject.GetComponent< WarTacticsEffectualListItem >();

                item.SetData( master );
            }
        }
    }

    #region Events

    void OnCloseButton( ref POINTER_INFO ptr )
    {
        if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && closeFunc != null )
        {
            closeFunc();
        }
    }

    #endregion
}
