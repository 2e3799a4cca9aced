/*
 * Drives one map tile's sprite, material, tint, text label, NPC HP bar and blink animation from
 * tile data handed in by a map controller. Awake loads the relation materials and components, then
 * ClearTile hides the tile until SetTile reactivates it. SetTile picks UVs through
 * MapTileViewModel, chooses a name label, a power label or none from the display mode, and places
 * the tile through the parent's coordinate transformer. The loading flag stored by SetLoadingTile
 * is shared with SetBlinkFrame, which skips animation and recoloring while a tile is still
 * loading. For protected tiles a coroutine polls the end time and tells the map model once it has
 * passed.
 */
using System;
using System.Collections;
using Solleren.Extensions;
using Solleren.TSS.Constant;
using Solleren.TSS.Map;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Views;
using UnityEngine;

public class MapTileView : MonoBehaviour {


	/// <summary>
	/// Passed to the label view as the element index for NPC fortress power labels, in place of the
	/// tile's own element.
	/// </summary>
	public const int NpcPowerLabelIndex = 7;

	const float powerLabelSpriteHeight = 16f;
	const string MapTileAnimationName = "MapTileBlinker";

	[SerializeField]
	GameObject tileLabelObject;
	[SerializeField]
	SpriteText _labelText;


	[SerializeField]
	GameObject mapTileHpLabelPrefab;

	MapControllerBase mapController;
	MapTileData tileData;

	/// <summary>
	/// タイルの表示する陣営カラー
	/// </summary>
    [SerializeField]
	Color tileOwnColor = default(Color);
    [SerializeField]
	Color tileEnemyColor = default(Color);
    [SerializeField]
	Color tileAllianceColor = default(Color);
    [SerializeField]
	Color tileNonAggressionColor = default(Color);
    [SerializeField]
	Color tileNaturalColor = default(Color);

	// 保護カラー
    [SerializeField]
	Color protectedTileOwnColor = default(Color);
    [SerializeField]
	Color protectedTileEnemyColor = default(Color);
    [SerializeField]
	Color protectedTileAllianceColor = default(Color);
    [SerializeField]
	Color protectedTileNonAggressionColor = default(Color);


	/// <summary>
	/// Grey tint for tiles whose data is not loaded yet; the white defaultColor below is both the
	/// neutral tint and the label text color.
	/// </summary>
	static readonly Color loadingTileColor = new Color(0.7f, 0.7f, 0.7f);
	static readonly Color defaultColor = new Color(1f, 1f, 1f);
	static readonly Color npcPowerColor = new Color(1f, 0.16f, 0f);
	/// <summary>
	/// Written into the material's "_Color" whenever blinking is stopped or cleared.
	/// </summary>
	static readonly Color defaultMaterialColor = new Color(0.5f, 0.5f, 0.5f);
	/// <summary>
	/// HP bar offsets; tiles in even X columns use the lower one, matching the lower name label
	/// height chosen in SetLabel.
	/// </summary>
	static readonly Vector3 mapTileHpLabelPosition = new Vector3(0, 7, -0.01f);
	static readonly Vector3 mapTileHpLabelPositionForEven = new Vector3(0, -3.5f, -0.01f);

	/// <summary>
	/// Subtracted from the relation tint of same-alliance blinking tiles, lowering each RGB channel
	/// by 0.12 and leaving alpha alone; e.g. white (1,1,1,1) becomes (0.88,0.88,0.88,1).
	/// </summary>
	static readonly Color allianceGroupDeltaColor = new Color(0.12f, 0.12f, 0.12f, 0);

	public float imageSize {
		get;
		set;
	}

	UISlicedSprite labelSprite;
	/// <summary>
	/// Set in SetTile from the parity of X; picks the label and HP bar heights.
	/// </summary>
	bool isEvenCoordinateX;
    SimpleSprite _tileSprite;

    #region マテリアル
    Material mapTilesLoading;
	Material mapTilesOwn;
	Material mapTilesNatural;
	Material mapTilesEnemy;
	Material mapTilesAlliance;
	Material mapTilesNonAggression;
	#endregion

	#region HP
	MapTileHpLabel mapTileHpLabel;
	#endregion

	/// <summary>
	/// Components and materials must be fetched before ClearTile runs, because ClearTile reaches
	/// _tileSprite, labelSprite and the materials. The object is activated recursively first, then
	/// ClearTile deactivates it until SetTile.
	/// </summary>
	void Awake()
	{
		InitTile();

        _tileSprite = GetComponent<SimpleSprite>();
		labelSprite = tileLabelObject.GetComponent<UISlicedSprite>();
		_labelText = tileLabelObject.GetComponentInChildren<SpriteText>();

		mapTilesLoading = Resources.Load("Map/Materials/MapTilesLoading") as Material;
		mapTilesNatural = Resources.Load("Map/Materials/MapTilesNatural") as Material;
		mapTilesOwn = Resources.Load("Map/Materials/MapTilesOwn") as Material;
		mapTilesEnemy = Resources.Load("Map/Materials/MapTilesEnemy") as Material;
		mapTilesAlliance = Resources.Load("Map/Materials/MapTilesAlliance") as Material;
		mapTilesNonAggression = Resources.Load("Map/Materials/MapTilesNonAggression") as Material;

		Utility.SetActiveRecursively(this.gameObject, true);

		ClearTile();
	}

	/// <summary>
	/// タイル上にあるオブジェクト全ての非表示(フェードアウトアニメは関係ない)
	/// </summary>
	public void ClearTile()
	{
		// Leaves the loading flag set and the grey tint in place, while ResetRelation then puts
		// the natural material back, so a reused tile keeps no relation material from its last
		// use.
		SetLoadingTile(true);
		gameObject.SetActive(false);
		ResetRelation();
		DisableLabel();
		ResetLabel();
		DisableBlinkFrame();
	}

	internal MapWholeView Parent { get; set; }
	
	CoordinateTransformer Coordinate
	{
		get { return Parent.Coordinate; }
	}

	/// <summary>
	/// タイルの表示内容を変更する
	/// </summary>
	/// <param name="controller">マップコントローラ</param>
	/// <param name="x">タイル座標X</param>
	/// <param name="y">タイル座標Y</param>
	/// <param name="data">タイルデータ</param>
	/// <param name="state">マップに表示する状態</param>
	/// <param name="mapSize">マップ1枚のサイズ</param>
	public void SetTile(MapControllerBase controller, int x, int y, MapTileData data, TileDisplayMode state, int mapSize)
	{
		//魔城保護中・保護開始のコルーチンを止める
		StopAllCoroutines();

		//アクティブ状態ではない時はアクティブにする
		if (!Utility.IsActive(this.gameObject))
		{
			Utility.SetActiveRecursively(this.gameObject, true);
		}

		// Coordinate reads Parent directly, so Parent must be assigned before the first SetTile.
		var pos = Coordinate.Convert(x, y);
		mapController = controller;
		tileData = data;
		// For negative odd x, x % 2 is -1, which still counts as odd here.
		isEvenCoordinateX = x % 2 == 0;

		// Only tiles with a protection end date start the poller; any poller from the tile's
		// previous use was stopped at the start of this method.
		if (null != data.Detail && null != tileData.Detail.ProtectEndDate)
		{
			//魔城マップのタイルである場合は、保護中判定のコルーチンを回す
			StartCoroutine(CheckProtectEnd());
		}

		// Must run before SetRelationType, since it resets material and tint to the loading or
		// natural defaults that the relation then overrides.
		SetLoadingTile(!data.IsLoaded);
		ResetLabel();

		//NPCのHP
		if (null != data.Detail && data.Detail.SimpleVillage.NpcHpPercent.HasValue)
		{
			// Values of 100 and above also pass through; SetHpLabel hides the bar itself in that
			// case.
			SetHpLabel((float)data.Detail.SimpleVillage.NpcHpPercent.Value);
		}
		else if (mapTileHpLabel != null)
		{
			mapTileHpLabel.Hide(true);
		}

		if (null != data.Detail)
		{
			// A dynamic sprite type in the detail wins over the type and power rank; see
			// MapTileViewModel.
			_tileSprite.SetUVs(MapTileViewModel.GetSpritePosition(data));

			var type = (RelationType)data.Detail.RelationType.Value;

			// Villages whose type is not 3 and whose relation code is not 4 get a name label;
			// otherwise an NPC power value gets a red power label, and anything else shows the
			// tile power with its element.
			var village = data.Detail.SimpleVillage;

			bool isProtected = null != data.Detail.ProtectEndDate;
			SetRelationType(type, isProtected);

			// 貴城名ラベル or 魔城NPC名ラベル
			if (village.VillageType != 3 && data.Detail.RelationType != 4)
			{
				SetNameLabel(village, state, type);
			}
			//NPC城砦
			else if (village.NpcPower.HasValue)
			{
				// The text is recolored after SetElementLabel; ResetLabel above restores the
				// default color for tiles reused later.
				SetElementLabel(state, village.NpcPower.Value, NpcPowerLabelIndex);
				_labelText.SetColor(npcPowerColor);
			}
			else		// パワーラベル
			{
				SetElementLabel(state, data.TilePower, (int)data.TileElement);
			}
		}
		else if (data.OutlineID == -1)
		{
			// A tile with no detail and OutlineID -1 shows the wall sprite with no label; material
			// and tint stay as SetLoadingTile left them.
			SetTileBlock();
		}
		else
		{
			// Plain terrain: the power label appears only once the tile is loaded.
			SetTileSprite(data);

			if (data.IsLoaded)
			{
				SetElementLabel(state, data.TilePower, (int)data.TileElement);
			}
			else DisableLabel();
		}

		// Depth grows with y: e.g. pos.y 20 with mapSize 100 gives z 0.12, and pos.y -5 gives
		// 0.095, so each row gets its own depth; adding mapSize keeps z positive while pos.y stays
		// above -mapSize.
		var adjustedPos = new Vector3(pos.x, pos.y, (pos.y + mapSize) * 0.001f);
		transform.localPosition = adjustedPos;
	}

	/// <summary>
	/// Checks once a second and keeps waiting while the detail or end date is missing or the parsed
	/// end date is not yet earlier than the game clock; after that it notifies the map model once
	/// and stops. A later SetTile or ClearTile on a deactivated object ends it as well.
	/// </summary>
	IEnumerator CheckProtectEnd()
	{
		while (true)
		{
			//終わってなければ待つ
			if (!(null != tileData.Detail && null != tileData.Detail.ProtectEndDate 
				&& DateTime.Parse(tileData.Detail.ProtectEndDate) < GameModel.Current.Now))
			{
				yield return new WaitForSeconds(1f);
				continue;
			}

			//タイルを感知してマップ自体を再取得
			mapController.MapModel.TileProtectDateFinish();

			yield break;
		}
	}

	/// <summary>
	/// ロード中表示を設定する
	/// </summary>
	/// <param name="setIt">ロード中かどうか</param>
	public void SetLoadingTile(bool setIt)
	{
		// Remembered for SetBlinkFrame, which animates or recolors only tiles that are not
		// loading.
		_setIt = setIt;
		renderer.sharedMaterial = setIt ? mapTilesLoading : mapTilesNatural;

		var color = setIt ? loadingTileColor : defaultColor;
		SetTileColor(color);
	}

	void SetTileColor(Color c)
	{
		_tileSprite.SetColor(c);
	}

	/// <summary>
	/// テクスチャサイズ情報初期化
	/// </summary>
	void InitTile()
	{
		// Read once in Awake from the sprite's height before any UVs are set.
		imageSize = GetComponent<SimpleSprite>().height;
	}

	/// <summary>
	/// スプライトの変更
	/// </summary>
	/// <param name="data">タイルデータ</param>
	void SetTileSprite(MapTileData data)
	{
		_tileSprite.SetUVs(MapTileViewModel.GetSpritePosition(data));

		// Switches to the loading look or back to the natural material with white tint, overriding
		// any relation color until SetRelationType is called again.
		SetLoadingTile(!data.IsLoaded);
	}

	/// <summary>
	/// スプライトを城壁画像に
	/// </summary>
	void SetTileBlock()
	{
		_tileSprite.SetUVs(MapTileViewModel.BlockSpritePosition);
		DisableLabel();
	}

	/// <summary>
	/// オブジェクトを表示する
	/// </summary>
	void EnableLabel()
	{
		// Enable and disable are mirrored: the object is activated before the sprite is enabled,
		// and the sprite is disabled before the object is deactivated.
		tileLabelObject.SetActive(true);
		labelSprite.enabled = true;
	}

	/// <summary>
	/// オブジェクトを非表示にする
	/// </summary>
	void DisableLabel()
	{
		labelSprite.enabled = false;
		tileLabelObject.SetActive(false);
	}

	/// <summary>
	/// ラベルオブジェクトを初期化する
	/// </summary>
	void ResetLabel()
	{
		// Run before each relabel so a red NPC color or an old text does not carry over.
		_labelText.color = defaultColor;
		_labelText.Text = string.Empty;
	}

	/// <summary>
	/// ラベルを設定する
	/// </summary>
	/// <param name="text">ラベルテキスト</param>
	/// <param name="isPowerLabel">パワーラベルかどうか</param>
	void SetLabel(string text, bool isPowerLabel)
	{
		_labelText.Text = text;

		if (false == isPowerLabel)
		{
			// Name plates size to the text: e.g. text 50 wide gives a 56 by 13 plate; even X
			// columns sit at height 8, odd ones at 18.5.
			labelSprite.SetSize(_labelText.TotalWidth + 6, 13);
			float labelPosY = isEvenCoordinateX ? 8f : 18.5f;
			labelSprite.transform.localPosition = new Vector3(0, labelPosY, -1f);
		}
		else
		{
			// Power labels use a fixed 14 by 16 plate near the tile center whatever the text
			// width.
			labelSprite.SetSize(14, powerLabelSpriteHeight);
			labelSprite.transform.localPosition = new Vector3(0, 2f, -1f);
		}
	}

	/// <summary>
	/// 貴城/魔城名ラベル
	/// </summary>
	void SetNameLabel(ISimpleVillage village, TileDisplayMode state, RelationType type)
	{
		// Modes not listed leave the label as it was, already emptied by ResetLabel in SetTile.
		switch (state)
		{
			case TileDisplayMode.SHOW_VILLAGE_NAME:
				SetLabel(village.VillageName, false);
				SetNameType(type);
				EnableLabel();
				break;

			case TileDisplayMode.SHOW_ALLIANCE_NAME:
				SetLabel(village.Alliance.AllianceName, false);
				SetNameType(type);
				EnableLabel();
				break;

			case TileDisplayMode.SHOW_EMPTY_TILE_DETAIL:
				DisableLabel();
				break;
		}
	}

	void SetNameType(RelationType type)
	{
		tileLabelObject.GetComponent<MapTileLabelView>().SetType(type);
	}
	
	/// <summary>
	/// 魔法属性名ラベル
	/// </summary>
	void SetElementLabel(TileDisplayMode state, int power, int element)
	{
		// Opposite of SetNameLabel: power labels show only in the empty-tile-detail mode and are
		// hidden in both name modes.
		switch (state)
		{
			case TileDisplayMode.SHOW_VILLAGE_NAME:
			case TileDisplayMode.SHOW_ALLIANCE_NAME:
				DisableLabel();
				break;

			case TileDisplayMode.SHOW_EMPTY_TILE_DETAIL:
				SetLabel(power.ToString(), true);
				SetElementType(element);

				EnableLabel();
				break;
		}
	}

	void SetElementType(int element)
	{
		tileLabelObject.GetComponent<MapTileLabelView>().SetElementType(element);
	}

	void SetHpLabel(float percentHp)
	{
		if (mapTileHpLabel == null)
		{
			// Created on first use and kept for reuse by later SetTile calls on this view.
			mapTileHpLabel = Utility.InstantiateGetComponent<MapTileHpLabel>(gameObject, this.mapTileHpLabelPrefab);
		}

		mapTileHpLabel.transform.localPosition = this.isEvenCoordinateX ? mapTileHpLabelPositionForEven : mapTileHpLabelPosition;
		// E.g. 40 shows the bar filled to 0.4; 100 or more hides it.
		mapTileHpLabel.Hide(percentHp >= 100);
		var fillPercent = percentHp / 100;
		mapTileHpLabel.SetHPBar(fillPercent);
	}

	/// <summary>
	/// タイルのリレーション関連表示部分を初期化（デフォルトに戻す）
	/// </summary>
	void ResetRelation()
	{
		renderer.sharedMaterial = mapTilesNatural;
	}

	/// <summary>
	/// タイルのリレーション関連表示部分を変更する
	/// </summary>
	/// <param name="type">リレーションタイプ</param>
	void SetRelationType(RelationType type, bool isProtected)
	{
		// Tint is chosen with protection in mind, but the material depends only on the relation.
		SetTileColor(GetRelationColor(type, isProtected));
		renderer.sharedMaterial = GetRelationMaterial(type);
	}

	#region フレームエフェクト

	/// <summary>
	/// フレームを非表示にする
	/// </summary>
	void DisableBlinkFrame()
	{
		ClearBlink();
	}
	
	bool _setIt;
	
	/// <summary>
	/// 同陣営を光らせる
	/// </summary>
	/// <param name="isBlink">発光するかどうか</param>
	public void SetBlinkFrame(bool isBlink, bool isSameAlliance, RelationType type,
	                          bool isProtected, bool isAllianceDestination)
	{
		// Loaded tiles only: the clip time is set from the global clock modulo clip length so all
		// blinking tiles share one phase; e.g. Time.time 7.3 with a 2 second clip starts at 1.3.
		if (isBlink && !_setIt)
		{
			GetComponent<Animation>().Play();

			var time = Time.time % GetComponent<Animation>().clip.length;

			// Same-alliance tiles that are not the alliance destination keep a darkened relation
			// tint; the rest blink white.
			if (isSameAlliance && !isAllianceDestination)
			{
				animation[MapTileAnimationName].time = time;
				SetTileColor(GetRelationColor(type, isProtected) - allianceGroupDeltaColor);
			}
			else
			{
				animation[MapTileAnimationName].time = time;
				SetTileColor(defaultColor);
			}
		}
		else
		{
			GetComponent<Animation>().Stop();

			// Loading tiles keep their grey tint; others get the neutral material color and their
			// relation tint back.
			if (!_setIt)
			{
				// sharedMaterial is the asset used by every renderer holding it, so this resets
				// the color for all tiles using that material.
				renderer.sharedMaterial.SetColor("_Color", defaultMaterialColor);
				SetTileColor(GetRelationColor(type, isProtected));
			}
		}
	}

	/// <summary>
	/// 発光を解除する
	/// </summary>
	void ClearBlink()
	{
		GetComponent<Animation>().Stop();
		renderer.sharedMaterial.SetColor("_Color", defaultMaterialColor);
	}

	#endregion
	
	Color GetRelationColor(RelationType type, bool isProtected)
	{
		// Natural is the starting value; NPC and unlisted relations ignore the protection flag.
		var color = tileNaturalColor;
		
		switch (type)
		{
			case RelationType.CODE_MAP_RELATION_TYPE_OWN:
				color = isProtected ? protectedTileOwnColor : tileOwnColor;
				break;
			case RelationType.CODE_MAP_RELATION_TYPE_ALLIANCE:
				color = isProtected ? protectedTileAllianceColor : tileAllianceColor;
				break;
			case RelationType.CODE_MAP_RELATION_TYPE_NONAGGRESSION:
				color = isProtected ? protectedTileNonAggressionColor : tileNonAggressionColor;
				break;
			case RelationType.CODE_MAP_RELATION_TYPE_NPC:
				color = tileNaturalColor;
				break;
			case RelationType.CODE_MAP_RELATION_TYPE_ENEMY:
				color = isProtected ? protectedTileEnemyColor : tileEnemyColor;
				break;
			default:
				color = tileNaturalColor;
				break;
		}
		
		return color;
	}

	/// <summary>
	/// NPC and unlisted relations share the natural material with unowned tiles.
	/// </summary>
	Material GetRelationMaterial(RelationType type)
	{
		switch (type)
		{
		case RelationType.CODE_MAP_RELATION_TYPE_OWN:
			return mapTilesOwn;
		case RelationType.CODE_MAP_RELATION_TYPE_ALLIANCE:
			return mapTilesAlliance;
		case RelationType.CODE_MAP_RELATION_TYPE_NONAGGRESSION:
			return mapTilesNonAggression;
		case RelationType.CODE_MAP_RELATION_TYPE_NPC:
			return mapTilesNatural;
		case RelationType.CODE_MAP_RELATION_TYPE_ENEMY:
			return mapTilesEnemy;
		default:
			return mapTilesNatural;
		}
	}
}
