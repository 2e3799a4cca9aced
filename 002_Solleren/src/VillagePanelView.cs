/*
 * Builds the village background panels and facility views for the current village and controls the
 * side-scroll buttons and the camera's movement range. A village load and a current-village change
 * both set the camera range, rebuild the panels when the background ID or extension flag changes,
 * and lay out facility views at positions taken from CityViewModel. Both then call
 * CheckExtensionFlag, which either starts a half-second polling coroutine that shows scroll
 * buttons according to camera x and zoom, or hides every button. A village change also resets
 * camera position and magnification. The scroll buttons ease the camera to x 0 or x 480.
 */
using Solleren.TSS;
using Solleren.TSS.AssetManager;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class VillagePanelView : GameEventDrivenBehavior
{

    /// <summary>
    /// フィールドの左右スライド左ボタン(追加枠非表示の場合)
    /// </summary>
    [SerializeField]
    UIButton scrollLeftButtonOnEdge;

    /// <summary>
    /// フィールドの左右スライド左ボタン
    /// </summary>
    [SerializeField]
    UIButton scrollLeftButton;

    /// <summary>
    /// フィールドの左右スライド右ボタン
    /// </summary>
    [SerializeField]
    UIButton scrollRightButton;

    /// <summary>
    /// FacilityPanels gameobject
    /// </summary>
    [SerializeField]
    GameObject facilityPanels;
    
    /// <summary>
    /// 前回の拡張フラグ
    /// </summary>
    bool _extensionFlg = false;

    /// <summary>
    /// カメラコントローラ保持
    /// </summary>
    CameraController cameraController;

    /// <summary>
    /// パネル幅(拡張／非拡張固定値)
    /// </summary>
    float _panelWidth;

    /// <summary>
    /// パネル高さ(拡張／非拡張固定値)
    /// </summary>
    float _panelHight;

    /// <summary>
    /// 前回の背景ID
    /// </summary>
    int _backgroundId = -1;
    
    /// <summary>
    /// The initial pair is created on the first SetVillagePanel call, and the extension pair only
    /// once an extended village is shown. Later rebuilds reuse them and only swap materials.
    /// </summary>
    GameObject baseInitialPanel;
    GameObject upperInitialPanel;
    GameObject baseExtensionPanel;
    GameObject upperExtensionPanel;
    GameObject baseExtraExtensionPanel;

    const float FooterHight = 30f;
    /// <summary>
    /// Half of the 960 panel width. It is the right-hand scroll target and the x threshold for the
    /// right edge.
    /// </summary>
    const int _villagePanelCenter = 480; // 960 / 2;
    const string VillagePanelPrefabPath = "City/Prefabs/VillagePanelPrefab";
    /// <summary>
    /// Duration passed to SetEasingCamera for both scroll buttons.
    /// </summary>
    const int SlideMilliSec = 700;


    // カメラがズームしていない状態でのカメラZ座標
    float cityCameraPosZ = -500f;

    void Awake()
    {
        // パネル幅、高さ固定
        _panelWidth = 960f;
        _panelHight = 320f;

        cameraController = Camera.main.GetComponent<CameraController>();
    }

    /// <summary>
    /// Called when [subscribe model].
    /// </summary>
    protected override void SubscribeModel(GameModel.ChildModels model)
    {
        model.WorldMap.Village.CurrentVillegeChanged += OnCurrentVillegeChanged;
		model.WorldMap.Village.Villages.Loaded += OnVillageLoaded;

		// Assigning the current ID to itself runs the property's setter once at subscription time.
		model.WorldMap.Village.CurrentVillageId = model.WorldMap.Village.CurrentVillageId;

        // CheckExtensionFlag returns at once on null, so nothing happens here before villages
        // load.
        CheckExtensionFlag(model.WorldMap.Village.CurrentVillage as Village);
    }

	/// <summary>
	/// Called when [unsubscribe model].
	/// </summary>
	protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
        model.WorldMap.Village.CurrentVillegeChanged -= OnCurrentVillegeChanged;
		model.WorldMap.Village.Villages.Loaded -= OnVillageLoaded;
	}

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start()
    {
        SetGame(GameModel.Current);

        scrollLeftButtonOnEdge.SetInputDelegate(OnScrollLeftBtn);
        scrollLeftButton.SetInputDelegate(OnScrollLeftBtn);
        scrollRightButton.SetInputDelegate(OnScrollRightBtn);
    }

    /// <summary>
    /// 拡張フラグ確認(村情報の拡張フラグによる出し分けあり)
    /// </summary>
    /// <param name="village"></param>
    void CheckExtensionFlag(Village village)
    {
        // 村が読み込まれる前なら処理しない
        if (village == null) return;

        // All coroutines on this behaviour are stopped first, so at most one polling loop runs
        // after a village switch.
        if (village.ExtensionFlg)
        {
            StopAllCoroutines();
            StartCoroutine(CheckSlideButtonVisible());
        }
        else
        {
            StopAllCoroutines();
            scrollLeftButtonOnEdge.Hide(true);
            scrollLeftButton.Hide(true);
            scrollRightButton.Hide(true);
        }
    }

    /// <summary>
    /// スライドボタンの表示切り替え
    /// </summary>
    IEnumerator CheckSlideButtonVisible()
    {
        while (true)
        {
            // At minimum magnification, x at or below 0 (floored) is the left end and shows only
            // the right button. x at or above 480 (ceiled) is the right end and shows only the
            // edge-style left button. Anything between shows both normal buttons. For example
            // x=0.4 floors to 0 and counts as the left end, and x=479.2 ceils to 480 and counts as
            // the right end.
            if (cameraController.IsMagnificationMin)
            {
                if (Mathf.Floor(cameraController.transform.position.x) <= 0)
                {
                    scrollLeftButtonOnEdge.Hide(true);
                    scrollLeftButton.Hide(true);
                    scrollRightButton.Hide(false);
                }
                else if (Mathf.Ceil(cameraController.transform.position.x) >= _villagePanelCenter)
                {
                    scrollLeftButtonOnEdge.Hide(false);
                    scrollLeftButton.Hide(true);
                    scrollRightButton.Hide(true);
                }
                else
                {
                    scrollLeftButtonOnEdge.Hide(true);
                    scrollLeftButton.Hide(false);
                    scrollRightButton.Hide(false);
                }
            }
            else
            {
                scrollLeftButtonOnEdge.Hide(true);
                scrollLeftButton.Hide(true);
                scrollRightButton.Hide(true);
            }
            // The loop never exits by itself. It ends only through StopAllCoroutines in
            // CheckExtensionFlag or when the behaviour is destroyed.
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// Called when [village loaded].
    /// </summary>
    /// <param name="villages">The villages.</param>
    void OnVillageLoaded(IEnumerable<IVillage> villages)
    {
		// The loaded list is ignored and the model's current village is used instead. Unlike a
		// village change, this path sets only the range and leaves camera position and
		// magnification alone.
		var village = GameModel.Current.WorldMap.Village.CurrentVillage as Village;

        SetCameraMovementRange(village);
        SetVillagePanel(village);
        CheckExtensionFlag(village);
    }

    /// <summary>
    /// Called when [current village changed].
    /// </summary>
    void OnCurrentVillegeChanged(IVillage village)
    {
        var v = village as Village;

        // 拡張の有無を出して，カメラの位置移動の可動域を調整
        SetCameraControll(v);

        // 村パネル表示(拡張の有無は中で判断)
        SetVillagePanel(v);

        // 拡張フラグ確認(村情報の拡張フラグによる出し分けあり)
        CheckExtensionFlag(v);
    }

    /// <summary>
    /// カメラ操作設定
    /// </summary>
    /// <param name="village">Village.</param>
    void SetCameraControll(Village village)
    {
        // カメラポジションの初期化
        Camera.main.transform.position = new Vector3(0, 0, cityCameraPosZ);
        // カメラ倍率の初期化
        cameraController.SetMagnification(1f);

        // カメラの可動域を設定
        SetCameraMovementRange(village);
    }

    /// <summary>
    /// カメラの可動域を設定
    /// </summary>
    /// <param name="village">Village.</param>
    void SetCameraMovementRange(Village village)
    {
        // An extended village gets a range 960 wide and 320-30=290 high, offset 240 in x.
        // Otherwise the width is 480 and there is no offset.
        if (village.ExtensionFlg)
        {
            // カメラの可動域の設定(村拡張フラグONの場合)
            // 現在のフィールドの横の1/4(240)ずらした初期位置
            cameraController.SetCameraMovementRange(_panelWidth, _panelHight - FooterHight, new Vector3((_panelWidth * 0.25f), 0, 0));
        }
        else
        {
            // カメラの可動域の設定(村拡張フラグOFFの場合)
            // 現在のフィールドの左右に広げた初期位置
            cameraController.SetCameraMovementRange((_panelWidth * 0.5f), _panelHight - FooterHight, new Vector3(0, 0, 0));
        }
    }


    /// <summary>
    /// 村パネル設定
    /// </summary>
    /// <param name="village"></param>
    void SetVillagePanel(Village village)
    {
        // 背景IDもしくは拡張フラグが変わった場合のみ作り直し
        if (village.BackgroundId != _backgroundId || village.ExtensionFlg != _extensionFlg)
        {
            // The starting values -1 and false make the first call rebuild, unless the first
            // village already has background ID -1 and no extension.
            var prefab = Resources.Load (VillagePanelPrefabPath);
            string basePatternPath = VillagePanelPatternAsset.GetCityBasePanelResourcePath (village.BackgroundId, village.BackgroundLevel, false);
            string upperPatternPath = VillagePanelPatternAsset.GetCityUpperPanelResourcePath (village.BackgroundId, village.BackgroundLevel, false);

            // コピー作成
            if (!baseInitialPanel)
            {
                baseInitialPanel = (GameObject)GameObject.Instantiate(prefab);
                baseInitialPanel.transform.parent = transform;
                // Base and upper panels share x -480 and y 160. The upper one sits at z -50,
                // nearer the camera's z -500, so it draws in front of the base.
                baseInitialPanel.transform.localPosition = new Vector3(-_villagePanelCenter, 160f, -0.001f);

                upperInitialPanel = (GameObject)GameObject.Instantiate(prefab);
                upperInitialPanel.transform.parent = transform;
                upperInitialPanel.transform.localPosition = new Vector3(-_villagePanelCenter, 160f, -50f);
            }

			// テクスチャ差し替え
            baseInitialPanel.renderer.material = Resources.Load(basePatternPath) as Material;
            // The initial panels show UV rows 0 to 0.5 of their material. The extension panels
            // load the same materials and show rows 0.5 to 1.
            baseInitialPanel.GetComponent<SimpleSprite>().SetUVs(new Rect(0.0f, 0.0f, 1.0f, 0.5f));
            upperInitialPanel.renderer.material = Resources.Load(upperPatternPath) as Material;
            upperInitialPanel.GetComponent<SimpleSprite>().SetUVs(new Rect(0.0f, 0.0f, 1.0f, 0.5f));

            // 拡張フラグがONならば同様に作成
            if (!baseExtensionPanel && village.ExtensionFlg)
            {
                baseExtensionPanel = (GameObject)GameObject.Instantiate(prefab);
                baseExtensionPanel.transform.parent = transform;
                // The extension pair sits at x -32, to the right of the initial pair.
                baseExtensionPanel.transform.localPosition = new Vector3(-32f, 160f, 0);

                upperExtensionPanel = (GameObject)GameObject.Instantiate(prefab);
                upperExtensionPanel.transform.parent = transform;
                upperExtensionPanel.transform.localPosition = new Vector3(-32f, 160f, -50f);
            }

            // あるかどうかで処理
            if (baseExtensionPanel)
            {
                // 出し分け(表示，拡張フラグ)
                Utility.SetActiveRecursively(baseExtensionPanel, village.ExtensionFlg);
                baseExtensionPanel.renderer.material = Resources.Load(basePatternPath) as Material;
                baseExtensionPanel.GetComponent<SimpleSprite>().SetUVs(new Rect(0.0f, 0.5f, 1.0f, 0.5f));

                Utility.SetActiveRecursively(upperExtensionPanel, village.ExtensionFlg);
                upperExtensionPanel.renderer.material = Resources.Load(upperPatternPath) as Material;
                upperExtensionPanel.GetComponent<SimpleSprite>().SetUVs(new Rect(0.0f, 0.5f, 1.0f, 0.5f));
            }
        }

        // プロパティにIDをもどす
        _backgroundId = village.BackgroundId;
        _extensionFlg = village.ExtensionFlg;


        var panelPositions = CityViewModel.GetPanelPositionList(village.BackgroundId).ToArray();


        var panels = facilityPanels.GetComponentsInChildren<FacilityView>();

		// 拡張分
		var extensionCount = panels.Length - panelPositions.Length;
		for (; extensionCount < 0; extensionCount++)
		{
			var prefab = Resources.Load("Facility/Prefabs/Facility");
			var ex = (GameObject)GameObject.Instantiate(prefab, new Vector3(0, 0, 0), Quaternion.identity);
			ex.transform.parent = facilityPanels.transform;
		}
		for (; extensionCount > 0; extensionCount--)
		{
			var destroy = panels[panels.Length - extensionCount];
			Destroy(destroy.gameObject);
		}
		// The re-query picks up newly instantiated children. Unity's Destroy is deferred to the
		// end of the frame, so destroyed panels can still appear here. The loop bound on
		// panelPositions.Length keeps them from being placed.
		panels = facilityPanels.GetComponentsInChildren<FacilityView>();

        // 施設を配置
        for (var i = 0; i < panels.Length && i < panelPositions.Length; i++)
        {
            // 施設
            var p = panels[i];

            // パネルの位置取得(panelpositionの配列から取得)
            var pos = panelPositions [i];

            var x = pos.X;
            var y = pos.Y;
            // Depth follows y like the character objects, but 25 units lower: y=225 gives z=0 and
            // y=125 gives z=-10.
            var z = (y - 25) / 10f - 20;

            var o = p.gameObject;
            o.transform.position = new Vector3(x, y, z);
            // Panel IDs are 1-based in position order.
            p.PanelId = i + 1;
            p.UpdateView();
        }

    }

    /// <summary>
    /// Called when [slide left button].
    /// </summary>
    /// <param name="ptr">The PTR.</param>
    public void OnScrollLeftBtn(ref POINTER_INFO ptr)
    {
        // A tap eases the camera to the left end, x 0 at the unzoomed z, over 700 ms.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
            cameraController.SetEasingCamera(new Vector3 (0, 0, cityCameraPosZ), SlideMilliSec);
    }

    /// <summary>
    /// Called when [slide right button].
    /// </summary>
    /// <param name="ptr">The PTR.</param>
    public void OnScrollRightBtn(ref POINTER_INFO ptr)
    {
        // A tap eases the camera to the right end, x 480.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
            cameraController.SetEasingCamera(new Vector3 ((_villagePanelCenter), 0, cityCameraPosZ), SlideMilliSec);
    }
}
