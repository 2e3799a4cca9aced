/*
 * A panel that lists base-capture targets and shows a detail view for one target, passing detail
 * actions back to the world map. Initialize must run first: it hides the panel, stores the map
 * controller and sets up the list view so that picking an entry opens the detail view with the
 * background shown. The detail view receives two callbacks from here. One jumps to a map tile and
 * the other refreshes the map's tile detail view, and both use the stored map controller.
 * ShowThreadNotification chains up to three dialogs so that each opens only after the previous one
 * is closed.
 */
using Solleren.TSS.Constant;
using Solleren.TSS.Core.Field;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using RPC = Solleren.TSS.RPC;
using System;
using System.Collections.Generic;
using UnityEngine;

public class BaseCaptureView : GameEventDrivenBehavior
{
    [SerializeField] GameObject panelBackground;
    [SerializeField] SpriteText titleLabel;
    [SerializeField] SpriteText subTitleLabel;
    [SerializeField] CommonUIButton closeButton;
    [SerializeField] BaseCaptureTargetView targetView;
    [SerializeField] BaseCaptureDetailView detailView;
    [SerializeField] GameObject textContainerPrefab;

    MapControllerBase mapController;

    protected override void SubscribeModel(GameModel.ChildModels model)
    {
        // The list view redraws whenever the model publishes a new base-capture list; the panel
        // itself keeps no copy of the list.
        GameModel.Current.Models.BaseCaptureModel.OnUpdateBaseCaptureList += targetView.UpdateView;
    }
    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
        GameModel.Current.Models.BaseCaptureModel.OnUpdateBaseCaptureList -= targetView.UpdateView;
    }
    
    private void Start()
    {
        SetGame(GameModel.Current);
    }
    
    public void Initialize(MapControllerBase map)
    {
        // Closing first resets both child views and deactivates this object, so a panel that is
        // initialized again starts hidden.
        Close();
        this.mapController = map;

        this.titleLabel.Text = TermDefinition.Instance.BaseCaptureTitle;
        this.subTitleLabel.Text = TermDefinition.Instance.BaseCaptureSubTitle;
        this.closeButton.Text = TermDefinition.Instance.Close;
        this.closeButton.SetInputDelegate(this.OnCloseButton);

        // An entry picked from the list opens its detail with the background panel visible,
        // because the second argument is false.
        this.targetView.Initialize((detailInfo) =>
        {
            OpenTargetDetail(detailInfo, false);
        });
        this.detailView.Initialize();
    }

    void Open(bool isHidePanel)
    {
        Utility.SetActiveSelf(gameObject, true);
        // The background is shown only when the detail is opened from the list; a direct open by
        // map position hides it, so only the detail is visible.
        Utility.SetActiveSelf(panelBackground, !isHidePanel);
    }

    public void OpenTargetList(List<RPC.BaseCaptureInfo> listData)
    {
        Open(false);
        this.targetView.Open(listData);
    }

    public void OpenTargetDetail(RPC.BaseCaptureDetail detail, bool hideBaseCaptureView)
    {
        // The master-data cap on shown dispatches is passed to the detail view as its last
        // argument.
        int dispatchCountMax = GameModel.Current.Master.SmallMasters.Data.BaseCaptureShowDispatchMax;
        
        Open(hideBaseCaptureView);
        // JumpMapTile and RefreshTileDetailView are passed as callbacks, so the detail view
        // reaches the map only through this panel.
        this.detailView.SetParams(detail, this.JumpMapTile, this.RefreshTileDetailView, dispatchCountMax);
        this.detailView.Open();
    }

    public void OpenTargetDetailDirect(RPC.Position mapPos)
    {
        // The detail is fetched by map position, and the panel opens only when the callback
        // delivers it, with the background hidden.
        GameModel.Current.BaseCaptureModel.GetBaseCaptureDetail(mapPos, (detailInfo) =>
        {
            OpenTargetDetail(detailInfo, true);
        });
    }

    public void Close()
    {
        this.targetView.Close();
        this.detailView.Close();
        Utility.SetActiveSelf(gameObject, false);
    }

    public void CloseAndSetTileDetailView()
    {
        Close();
        // Sets the world map's isTileDetail flag after hiding; every path through JumpMapTile
        // calls this before it changes scene, opens the tile detail or moves.
        GameModel.Current.WorldMap.isTileDetail = true;
    }

    void JumpMapTile(RPC.Position pos)
    {
        var point = new Point(pos.X, pos.Y);

        // Without a map controller, or outside the scene named Map, the target point is stored on
        // the world map model and the scene is switched to Map instead of moving a live map.
        if (this.mapController == null || Application.loadedLevelName != "Map")
        {
            CloseAndSetTileDetailView();
            GameModel.Current.WorldMap.CurrentTilePoint = point;
            GameModel.Current.SceneChanger.Change("Map");
            return;
        }

        //同じ基地なら詳細ビュー表示
        var mapPoint = this.mapController.MapModel.CurrentTilePoint;
        CloseAndSetTileDetailView();
        // If the target equals the map's current tile, the tile detail opens in place; otherwise
        // the map moves to the target point.
        if (point == mapPoint)
        {
            this.mapController.OpenTileDetailView(mapPoint);
            return;
        }
        
        //対象地点に移動
        this.mapController.MoveToPosition(point);
    }

    /// <summary>
    /// Does nothing when mapController is not set; it is set only through Initialize.
    /// </summary>
    void RefreshTileDetailView()
    {
        if (this.mapController == null) return;
        this.mapController.RefreshTileDetailView();
    }
    /// <summary>
    /// Three dialogs are chained. Index 0 (exclusion) opens first, and closing it opens index 1
    /// (NPC revival), whose close opens index 2 (destroyed). The list is indexed up to 2, so it
    /// must hold at least three entries.
    /// </summary>
    public void ShowThreadNotification(List<string> threadNotifications)
    {
        Action ShowDestroyedThreadNotification = delegate ()
        {
            int indexDestroyed = 2;
            string titleTextDestroyed = TermDefinition.Instance.BaseCaptureNotificationDestroyed;
            NotificationDialog(titleTextDestroyed, threadNotifications[indexDestroyed], null);
        };
        
        Action ShowNpcRevivalThreadNotification = delegate ()
        {
            int indexNpcRevival = 1;
            string titleTextNpcRevival = TermDefinition.Instance.BaseCaptureNotificationNpcRevival;
            NotificationDialog(titleTextNpcRevival, threadNotifications[indexNpcRevival], ShowDestroyedThreadNotification);
        };
        
        Action showThreadNotification = delegate ()
        {
            int indexExclusion = 0;
            string titleTextExclusion = TermDefinition.Instance.BaseCaptureNotificationNpcExclusion;
            NotificationDialog(titleTextExclusion, threadNotifications[indexExclusion], ShowNpcRevivalThreadNotification);
        };

        showThreadNotification();
    }

    void NotificationDialog(string titleText, string notificationText, Action nextNotification)
    {
        // A null or empty text skips its dialog but still runs the next step. For example, entries
        // "a", "", "c" show only two dialogs, for index 0 and index 2.
        if (!string.IsNullOrEmpty(notificationText))
        {
            // The text item is instantiated from the prefab under this object and passed to the
            // dialog as its only list item.
            var textObj = this.gameObject.InstantiateGetComponent<UIListItemContainer>(this.textContainerPrefab);
            textObj.Text = notificationText;
            textObj.TextObj.Color = Constants.DefaultFontColor;
                
            GameModel.Current.ShowDialog(titleText, new List<IUIListObject> { textObj }, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, delegate(string t)
            {
                // The next notification starts only after the current dialog is closed, so these
                // dialogs never overlap.
                GameModel.Current.CloseDialog();
                if (nextNotification != null)
                    nextNotification();
                    
            }), null, CommonDialogWindow.DialogSize.Middle);
        }
        else
        {
            if (nextNotification != null)
                nextNotification();
        }
    }
    
    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        // Only tap events close the panel; other pointer events passed to this delegate are
        // ignored.
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP) return;
        this.Close();
    }
}
