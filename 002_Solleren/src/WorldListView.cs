/*
 * Adds one row per game world to a scroll list, then scrolls to the world flagged as current and
 * turns on snapping.
 */
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class WorldListView : MonoBehaviour
{
    [SerializeField]
    UIScrollList scrollList;
    [SerializeField]
    GameObject worldListItemPrefab;

    public void SetData( List< GameWorld > worldList )
    {
        int i = 0;
        for ( int z = 0; z < worldList.Count; z++ )
        {
            var obj = Instantiate( worldListItemPrefab ) as GameObject;
            var item = obj.GetComponent< UIListItemContainer >();

            item.Text = worldList[ z ].WorldName;

            // 現在選択しているサーバだった場合は、そのIndexを保存しておく
            if ( worldList[ z ].CurrentFlg )
            {
                // If several worlds are flagged, the last one wins; if none is flagged, the list
                // scrolls to index 0.
                i = z;
            }
            
            scrollList.AddItem( item );
        }

        // リストが画面をスクロールして現在のサーバに移動する。
        scrollList.ScrollToItem( i, 0 );
        scrollList.snap = true;
    }
}
