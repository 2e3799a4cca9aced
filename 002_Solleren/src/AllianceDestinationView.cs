/*
 * Manages a fixed pool of destination markers on the map, one per allowed alliance bookmark slot.
 * Initialize must run first, because it stores the controller and creates every marker hidden.
 * ShowAllowDestination hides and forgets the markers recorded by map point, then places one marker
 * per bookmark and shows it only if that map cell is loaded. SetVisibility later toggles a
 * recorded marker by its point. Every show or hide also moves the whole-map blink frame to that
 * point.
 */
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

using System.Collections.Generic;

public class AllianceDestinationView : MonoBehaviour
{
    [SerializeField]
	private AllianceDestinationSignView DestinationSignPrefab;
    [SerializeField]
    private MapWholeView mapWholeView;

    private MapControllerBase controller = null;
    /// <summary>
    /// Filled once by Initialize, and slot i serves bookmark i in UpdateBookmark.
    /// </summary>
    private List<AllianceDestinationSignView> DestinationSignList = new List<AllianceDestinationSignView>();
    /// <summary>
    /// Only points recorded here can be toggled through SetVisibility or hidden by ClearList.
    /// </summary>
    private Dictionary<Point, AllianceDestinationSignView> ValidDestinationSignDict = new Dictionary<Point, AllianceDestinationSignView>();

    public void Initialize(MapControllerBase mapController)
    {
        this.controller = mapController;

        // UpdateBookmark indexes the pool up to this same maximum, so the two counts must match.
        int maxCount = this.controller.MapModel.GetAllianceBookMarkCountMax();

        for (int i = 0; i < maxCount; i++) 
        {
            AllianceDestinationSignView sign = Instantiate(DestinationSignPrefab) as AllianceDestinationSignView;
            // Parented under this view so the localPosition set in UpdateBookmark is relative to
            // it.
            Utility.SetParent(sign.gameObject, this.gameObject, true);
            sign.SetVisibility(false);
            this.DestinationSignList.Add(sign);
        }
    }
    public void ShowAllowDestination(List<BookmarkMap> itemList)
    {
        // Hiding the old markers first keeps points that are no longer bookmarked from staying
        // visible.
        ClearList();
        UpdateBookmark(itemList);
    }

    private void ClearList() 
    {
        foreach (var pair in this.ValidDestinationSignDict) 
        {
            _SetVisibility(false, pair.Key, pair.Value);
        }
        ValidDestinationSignDict.Clear();
    }

    public void SetVisibility(bool visibility, Point position)
    {
        AllianceDestinationSignView sign;
        
        // A point with no recorded marker is ignored.
        if (ValidDestinationSignDict.TryGetValue(position, out sign)) 
        {
            _SetVisibility(visibility, position, sign);
        }
    }

    /// <summary>
    /// ミニマップのステイタスボックスを含めた座標を表示する。
    /// </summary>
    private void _SetVisibility(bool visibility, Point position, AllianceDestinationSignView sign)
    {
        sign.SetVisibility(visibility);
        mapWholeView.SetBlinkFrameTo(position);
    }

    private void UpdateBookmark(List<BookmarkMap> BookMarkList)
    {
        // With a null list nothing is placed, so the markers stay as ClearList left them.
        if (BookMarkList == null)
        {
            return;
        }

        int maxCount = this.controller.MapModel.GetAllianceBookMarkCountMax();

        for (int i = 0; i < maxCount; i++) 
        {
            AllianceDestinationSignView sign = this.DestinationSignList[i];

            // Slots past the end of the list are hidden. For example, a maximum of 5 with 3
            // bookmarks hides slots 3 and 4.
            if (BookMarkList.Count <= i) 
            {
                sign.SetVisibility(false);
                continue;
            }

            BookmarkMap BookMark = BookMarkList[i];
            Point position = new Point(BookMark.MapX, BookMark.MapY);

            // When two bookmarks share a point, the first marker keeps the dictionary entry.
            if (!this.ValidDestinationSignDict.ContainsKey(position)) 
            {
                this.ValidDestinationSignDict.Add(position, sign);
            }

            // Converts the map cell into this view's coordinates.
            Vector2 pos = controller.Coordinate.Convert(BookMark.MapX, BookMark.MapY);
            sign.transform.localPosition = new Vector3(
                pos.x,
                pos.y,
                -50);
            sign.SetLabelText(BookMark.BookmarkMapName);

            // Without map data, or with the cell not loaded, the marker stays hidden until
            // SetVisibility is called for its point.
            if (this.controller.MapModel.MapData != null) 
            {
                if (this.controller.MapModel.MapData[BookMark.MapX, BookMark.MapY].IsLoaded) 
                {
                    _SetVisibility(true, position, sign);
                }
            }
        }
    }
}
