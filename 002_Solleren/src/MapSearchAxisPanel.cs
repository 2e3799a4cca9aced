/*
 * Panel where the user types tile coordinates and jumps the map camera to them, optionally linked
 * with a minimap pin and a bookmark list. Initialize must run first with the map controller and a
 * dismiss callback; SetAxisData then sets the coordinate limit and the starting values. Both
 * fields are coerced to the range from -max to +max. When a minimap exists, typing moves its pin
 * and moving the pin rewrites the fields, with posChangedFromMapPin keeping these two updates from
 * feeding back into each other. The move button sets the model's tile and the camera, blinks the
 * tile frame and dismisses the panels.
 */
using UnityEngine;
using Assets.Scripts.UI.Bookmark;
using Solleren.TSS.Models;
using System;

public class MapSearchAxisPanel : MonoBehaviour {
    [SerializeField]
    private UIPanelManager uiPanelManager;
    [SerializeField]
    private UIBistateInteractivePanel bookmarkListPanel;
    /// <summary>Explanatory box</summary>
    [SerializeField]
    private SpriteText comment;
    [SerializeField]
    private CommonPanelBackground background;
    /// <summary>X coordinates input field</summary>
    [SerializeField]
    private CommonUITextField inputTextX;
    /// <summary>Y coordinate input field</summary>
    [SerializeField]
    private CommonUITextField inputTextY;
    /// <summary>"X"Label</summary>
    [SerializeField]
    private SpriteText xLabel;
    /// <summary>"Y"Label</summary>
    [SerializeField]
    private SpriteText yLabel;

    [SerializeField]
    private UIButton moveAxisButton;

    [SerializeField]
    private UIButton openBookmarkButton;

    [SerializeField]
    public GameObject MiniMap;
    private MapControllerBase mapController;
    /// <summary>Maximum tile index of the Map</summary>
    private int _maxTileIndex;
    /// <summary>X axis</summary>
    private int _axisX;
    /// <summary>Y axis</summary>
    private int _axisY;
    private MiniMapView miniMapView;
    private UITextField txtInputX;
    private UITextField txtInputY;
    private System.Action DismissOpenPanels;
    /// <summary>X, Yの値がピンのタップで変更されたか</summary>
    private bool posChangedFromMapPin = false;

    /// <summary>
    /// Both fields open the number pad keyboard.
    /// </summary>
    private void Awake() {
        inputTextX.GetComponent<UITextField>().type = TouchScreenKeyboardType.NumberPad;
        inputTextY.GetComponent<UITextField>().type = TouchScreenKeyboardType.NumberPad;
    }

    /// <summary>
    /// The minimap is optional; value-changed handlers are added only when it exists, because
    /// OnValueChanged writes to miniMapView.
    /// </summary>
    public void Initialize(MapControllerBase mapController, Action dismissPanels) {
        this.mapController = mapController;
        this.DismissOpenPanels = dismissPanels;

        if(MiniMap != null) {
            miniMapView = MiniMap.GetComponent<MiniMapView>();
            miniMapView.MapPinLocationChanged += MapPinLocationChanged;
        }

        // The lambdas read _maxTileIndex when they run, so a later SetAxisData takes effect. With
        // a limit of 300, 450 becomes 300 and -999 becomes -300; before SetAxisData, the limit is
        // 0 and every value becomes 0.
        inputTextX.CoerceIntValue = x => Math.Max(Math.Min(x, _maxTileIndex), -_maxTileIndex);
        inputTextY.CoerceIntValue = y => Math.Max(Math.Min(y, _maxTileIndex), -_maxTileIndex);

        if (miniMapView != null) {
            txtInputX = inputTextX.GetComponent<UITextField>();
            txtInputY = inputTextY.GetComponent<UITextField>();
            txtInputX.AddValueChangedDelegate(this.OnValueChanged);
            txtInputY.AddValueChangedDelegate(this.OnValueChanged);
        }
        this.background.CloseButton.SetInputDelegate(this.OnCloseButton);
        this.xLabel.Text = "X";
        this.yLabel.Text = "Y";
        background.Title = TermDefinition.Instance.Header_InputAxis;
        moveAxisButton.Text = TermDefinition.Instance.Move;
        this.comment.Text = "[#24162A]" + TermDefinition.Instance.MoveToInputAxisPoint;
        moveAxisButton.SetInputDelegate(this.OnMoveAxisButton);

        // Bookmark features are wired only when a bookmark list panel is assigned; OnEnable hides
        // the button otherwise.
        if(this.bookmarkListPanel != null) {
            openBookmarkButton.Text = TermDefinition.Instance.Bookmark;
            openBookmarkButton.SetInputDelegate(this.OnOpenBookmarkButton);
            this.bookmarkListPanel.GetComponent<BookmarkListView>().Initialize(dismissPanels, this.mapController);
        }

    }
    private void OnEnable() {
        if(bookmarkListPanel == null) {
            openBookmarkButton.Hide(true);
        }
    }

    /// <summary>Set input axis data</summary>
    /// <param name="maxTileIndex">The maximum value of the axis</param>
    /// <param name="x">X axis</param>
    /// <param name="y">Y axis</param>
    public void SetAxisData(int maxTileIndex, int x, int y)
    {
        this._maxTileIndex = maxTileIndex;
        inputTextX.SetText(x.ToString());
        inputTextY.SetText(y.ToString());

        if(this.bookmarkListPanel != null) {
            openBookmarkButton.controlIsEnabled = (this.mapController.MapModel.GetAllBookmark().Count != 0);
        }
    }
    
    /// <summary>Get the value of X, Y and set the pin position to it</summary>
    private void OnValueChanged(IUIObject obj) {
        var x = 0;
        var y = 0;
        int.TryParse(txtInputX.Text, out x);
        int.TryParse(txtInputY.Text, out y);
        if(!posChangedFromMapPin) {
            miniMapView.SetPinPosition(new Point(x, y));
        }
    }
    
    /// <summary>Process when you tap the coordinate moving into button</summary>
    private void OnMoveAxisButton(ref POINTER_INFO ptr) {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            var x = inputTextX.IntValue;
            var y = inputTextY.IntValue;
            var p = new Point(x, y);
            mapController.MapModel.CurrentTilePoint = p;
            mapController.SetCameraPosition(p);

			//Blink the frames.
            var map = GameObject.Find("MapWholeView").GetComponent<MapWholeView>();
            map.SetBlinkFrame(p);

            if(DismissOpenPanels != null)
                DismissOpenPanels();
        }
    }
    /// <summary>Process to tap Bookmark Open button</summary>
    private void OnOpenBookmarkButton(ref POINTER_INFO ptr) {
        if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            var obj = bookmarkListPanel.GetComponent<BookmarkListView>();
            obj.UpdateBookmarkListView(mapController.MapModel.GetAllBookmark());
            this.uiPanelManager.BringIn(this.bookmarkListPanel);
        }
    }
    /// <summary>Process when you tap the Close button</summary>
    private void OnCloseButton(ref POINTER_INFO ptr) {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            if(DismissOpenPanels != null)
                DismissOpenPanels();
        }
    }

    /// <summary>Handling pin position changes from the mini map</summary>
    private void MapPinLocationChanged(Vector2 pos) {
        posChangedFromMapPin = true;
        inputTextX.SetText(pos.x.ToString());
        inputTextY.SetText(pos.y.ToString());
        posChangedFromMapPin = false;
    }
}
