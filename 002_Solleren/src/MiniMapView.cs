/*
 * Draws a mini map of the world: a cursor at the current tile, village and important installation
 * icons, and a pin the player can drag. Initialize builds a CoordinateTransformer that scales the
 * frame sprite to the map size, and it instantiates all icon objects. SetCurrentPosition then
 * places the cursor and pin and repositions every icon. Start records the pin's resting offset and
 * registers OnMiniMapPinInput, which turns dragging on and off. While dragging, Update moves the
 * pin and reports the pin's map point through MapPinLocationChanged.
 */
using System;
using UnityEngine;
using Solleren.TSS;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.Map;
using Solleren.TSS.RPC;

public class MiniMapView : MonoBehaviour
{
    [SerializeField]
    GameObject frameObject;

    [SerializeField]
    GameObject cursorObject;

    [SerializeField]
    GameObject villagePrefab;

    [SerializeField]
    List<GameObject> miniMapIconPrefabList;

    [SerializeField]
    UIButton mapPin;

    [SerializeField]
    private Camera GUICamera;

    /// <summary>
    /// Largest pin offset from its rest position in local units, left-right and up-down. DragObject
    /// narrows the horizontal limit as the pin moves vertically.
    /// </summary>
    [SerializeField]
    float horizontalLimit = 70.0f;

    [SerializeField]
    float verticalLimit = 50.0f;

    SimpleSprite frameSprite;

    bool isDrag = false;
    /// <summary>
    /// Drag caches in which Vector3.zero means not yet set; ResetCachePositions restores that state
    /// after release.
    /// </summary>
    Vector3 dragStartPos = Vector3.zero;
    Vector3 clickPos = Vector3.zero;
    Vector3 offsetPos = Vector3.zero;

    /// <summary>
    /// Icon objects keyed 0..n-1 in creation order and matched by index to villages and to
    /// minimapIconInfos entries.
    /// </summary>
    Dictionary<int, GameObject> villageDictionary = new Dictionary<int, GameObject>();
    Dictionary<int, GameObject> miniMapIconDictionary = new Dictionary<int, GameObject>();

    CoordinateTransformer Coordinate { get; set; }

    public event Action<Vector2> MapPinLocationChanged;

    /// <summary>
    /// Set in Start; angleATan equals horizontalLimit / verticalLimit, which is 1.4 with the
    /// default limits.
    /// </summary>
    float angleA;
    float angleATan;
    VillageSet villages;
    bool isInitialize = false;
    private List<MiniMapIconInfo> minimapIconInfos { get; set; }

    /// <summary>
    /// Scale per tile is the frame size divided by twice the map size, so a 200-unit frame with a
    /// map size of 100 gives 1 unit per tile. Village objects are created for
    /// RequireFameForVillageMaster.Count plus one. A null master leaves minimapIconInfos null, so
    /// no installation icons are created or placed.
    /// </summary>
    public void Initialize(MapControllerBase mapController, ImportantInstallationsMaster importInstallationsMaster)
    {
        this.villages = mapController.Villages;

        if (importInstallationsMaster != null) {
            minimapIconInfos = importInstallationsMaster.MiniMapIconInfo;
        }

        if (frameSprite == null) {
            frameSprite = frameObject.GetComponent<SimpleSprite>();
        }
 
        float x = frameSprite.width;
        float y = frameSprite.height;
        x /= mapController.GetMapSize() * 2;
        y /= mapController.GetMapSize() * 2;

        Coordinate = new CoordinateTransformer(x, -y, x, y);

        // 村のアイコン 正確な数の村がないとエラーになる
        int houseIconNumber = 1;
        for (int i = 0, l = GameModel.Current.Master.SmallMasters.Data.RequireFameForVillageMaster.Count + houseIconNumber; i < l; ++i)
        {
            var villageObject = UnityEngine.Object.Instantiate(villagePrefab) as GameObject;
            villageObject.transform.parent = frameObject.transform;

            villageDictionary.Add(i, villageObject);
        }

        AddImportantInstallationPrefabToDictionary(minimapIconInfos, miniMapIconDictionary);

        isInitialize = true;
    }

    /// <summary>
    /// An IconType that is not below the prefab count falls back to the first prefab. Keys are list
    /// indices, which SetImportantInstallationsIcon relies on when it looks icons up.
    /// </summary>
    void AddImportantInstallationPrefabToDictionary(List<MiniMapIconInfo> iconInfos, Dictionary<int, GameObject> dic)
    {
        if (iconInfos == null) return;

        var count = iconInfos.Count;

        for (var i = 0; i < count; i++) {
            var isValid = iconInfos[i].IconType < miniMapIconPrefabList.Count;
            int index = isValid ? iconInfos[i].IconType: 0;
            var iconPrefab = miniMapIconPrefabList[index];
            var iconGameobject = UnityEngine.Object.Instantiate(iconPrefab) as GameObject;
            iconGameobject.transform.parent = frameObject.transform;

            dic.Add(i, iconGameobject);
        }
    }

    /// <summary>
    /// offsetPos is the pin's local position at start. It serves as the origin for all later pin
    /// placement and drag limits.
    /// </summary>
    void Start()
    {
        angleA = Mathf.Atan(horizontalLimit / verticalLimit);
        angleATan = Mathf.Tan(angleA);

        offsetPos = mapPin.transform.localPosition;
        mapPin.SetInputDelegate(OnMiniMapPinInput);
    }

    void Update()
    {
        if (isDrag) {
            DragObject();
        }
    }

    /// <summary>
    /// Coordinate is created in Initialize, so this method needs Initialize to have run.
    /// </summary>
    public void SetCurrentPosition(Point position)
    {
        var v = Coordinate.Convert(position);
        cursorObject.transform.localPosition = new Vector3(v.x, v.y, -0.01f);

        SetPinPosition(position); // ミニマップでのピンの位置
        SetVillageIcon();
        SetImportantInstallationsIcon(minimapIconInfos, miniMapIconDictionary);
    }

    private void SetIconPosition(Point position, GameObject villageObject, float positionZ)
    {
        var v = Coordinate.Convert(position);
        villageObject.transform.localPosition = new Vector3(v.x, v.y, positionZ);
    }

    /// <summary>
    /// Every village object is first parked at (0, 0) and hidden, so any object not matched to a
    /// village stays hidden. Villages then receive objects in enumeration order.
    /// </summary>
    private void SetVillageIcon()
    {
        // 村のアイコン 一旦すべて非表示にする
        for (int i = 0; i < villageDictionary.Count; i++) {
            SetIconPosition(new Point(0, 0), villageDictionary[i], -0.03f);
            Utility.SetActiveRecursively(villageDictionary[i], false);
        }

        if (isInitialize) {
            int index = 0;
            foreach (var village in villages) {
                // 村のアイコンの位置を決定
                Point pos = new Point(village.VillageX, village.VillageY); 
                // 村のアイコンのポジションをminimapに合わせる
                SetIconPosition(pos, villageDictionary[index], -0.03f);
                Utility.SetActiveRecursively(villageDictionary[index], true);

                index++;
            }
        }
    }

    /// <summary>
    /// Works like SetVillageIcon for installations, parking hidden icons at z -0.02. Color and
    /// depth come from each entry: z is -0.03 minus 0.01 per DrawingPriority, so priority 2 gives
    /// -0.05.
    /// </summary>
    private void SetImportantInstallationsIcon(List<MiniMapIconInfo> iconInfos, Dictionary<int, GameObject> dict)
    {
        if (iconInfos == null) return;
        var count = iconInfos.Count;

        // 重要拠点 一旦すべて非表示にする
        for (var i = 0; i < count; i++) {
            SetIconPosition(new Point(0, 0), dict[i], -0.02f);
            Utility.SetActiveRecursively(dict[i], false);
        }

        if (isInitialize) {
            var index = 0;
            foreach (var data in iconInfos) {
                var iconObject = dict[index];
                // 重要施設の色を決定
                var imageSprite = iconObject.GetComponent<SimpleSprite>();
                imageSprite.SetColor(Utility.ColorCodeToColor(iconInfos[index].Color));

                // 重要施設のdisplayPriorityを決定
                float z = -0.03f + (data.DrawingPriority * -0.01f);

                //  重要施設のポジションを決定
                Point pos = new Point(data.Position.X, data.Position.Y);
                SetIconPosition(pos, dict[index], z);
                Utility.SetActiveRecursively(dict[index], true);

                index++;
            }
        }
    }

    /// <summary>
    /// Set up registered spot positions on MiniMap
    /// </summary>
    public void SetPinPosition(Point position)
    {
        var v = Coordinate.Convert(position);
        mapPin.transform.localPosition = new Vector3(v.x + offsetPos.x, v.y + offsetPos.y, offsetPos.z);
    }

    /// <summary>
    /// While input state 0 is non-zero, the pin follows the pointer. The first frame caches the
    /// pointer's world position and the pin's position, and later frames add the pointer's movement
    /// to the cached pin position. The result is bounded, then reported in map coordinates.
    /// </summary>
    void DragObject()
    {
        var inputProxy = InputProxy.GetInstance();
        if (inputProxy.GetState(0) != 0) {
            Vector3? mousePos = this.GetPosition();
            if (mousePos == null) return;
            Vector3 mouseWorldPos = GUICamera.ScreenToWorldPoint((Vector3)mousePos);

            // save position for avoding offset
            if (clickPos == Vector3.zero) {
                clickPos = mouseWorldPos;
            }
            if (dragStartPos == Vector3.zero) {
                dragStartPos = mapPin.transform.localPosition;
            }

            // calculate x,y tentative
            float tmpX = dragStartPos.x + (mouseWorldPos.x - clickPos.x);
            float tmpY = dragStartPos.y + (mouseWorldPos.y - clickPos.y);

            // calculate x,y
            float x = 0;
            float y = 0;

            // calculate limit
            if (Math.Abs(Math.Round(tmpX)) > horizontalLimit) {
                // When the rounded tentative x exceeds horizontalLimit, the pin snaps to the edge
                // on that side at the vertical rest position.
                y = offsetPos.y;
                x = (tmpX < 0 ? -horizontalLimit : horizontalLimit) + offsetPos.x;
            } else {
                // calculate horizontal limit
                float horizontalLimit = this.horizontalLimit;
                float verticalLimit = this.verticalLimit;

                // Local limits shadow the fields. The allowed half-width shrinks linearly with the
                // absolute value of tmpY: with the defaults, tmpY of 25 gives 70 - 1.4 * 25 = 35,
                // and tmpY of 50 or more gives 0.
                horizontalLimit = angleATan * tmpY;
                horizontalLimit =
                    Mathf.Clamp
                    (this.horizontalLimit+ (tmpY > 0 ? -horizontalLimit : horizontalLimit),
                    0,
                    this.horizontalLimit);

                // Bounds are shifted by offsetPos, so they apply around the pin's rest position.
                x = Mathf.Clamp(tmpX + offsetPos.x, -(horizontalLimit - offsetPos.x), horizontalLimit + offsetPos.x);
                y = Mathf.Clamp(tmpY + offsetPos.y, -(verticalLimit - offsetPos.y), verticalLimit + offsetPos.y);
            }

            mapPin.transform.localPosition = new Vector3(x, y, offsetPos.z);

            if (MapPinLocationChanged != null) {
                // Removes the rest offset and rounds to whole units before ConvertBack produces a
                // map point.
                x = (float)Math.Round(x - offsetPos.x);
                y = (float)Math.Round(y - offsetPos.y);
                var point = Coordinate.ConvertBack(x, y);
                MapPinLocationChanged((new Vector2(point.X, point.Y)));
            }
        } else {
            // After release the caches are cleared, so the next drag captures its starting points
            // again.
            if (dragStartPos != Vector3.zero || clickPos != Vector3.zero) {
                ResetCachePositions();
            }
        }
    }

    void ResetCachePositions()
    {
        // reset positions
        dragStartPos = Vector3.zero;
        clickPos = Vector3.zero;
    }

    /// <summary>
    /// Returns null on Android or iPhone when there is no touch, which makes DragObject skip the
    /// frame. Other platforms use the mouse.
    /// </summary>
    Vector3? GetPosition()
    {
        if (Application.platform == RuntimePlatform.Android ||
            Application.platform == RuntimePlatform.IPhonePlayer) {
            if (Input.touchCount > 0) {
                return (Vector3)Input.GetTouch(0).position;
            } else {
                return null;
            }
        } else {
            return Input.mousePosition;
        }
    }

    // event delegate
    void OnMiniMapPinInput(ref POINTER_INFO ptr)
    {
        // Dragging continues only while events report DRAG; any other event stops it.
        isDrag = (ptr.evt == POINTER_INFO.INPUT_EVENT.DRAG);
    }
}
