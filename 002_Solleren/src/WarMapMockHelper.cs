/*
 * Holds the in-memory state of a mock war map in one lazily created instance. It stores tiles
 * under "[x,y]" keys, plus alliances, users and villages by id. Users, including the self user and
 * user 1, which serves as the NPC owner, must be created with CreateNewUser before calling
 * CreateVillage, ChangeTileOwner or GetRelationType, because those methods read users without a
 * null check. ChangeTileOwner creates a village, swaps in a rebuilt tile, and then derives the
 * relation and panel pattern from the owner.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Map;

/// <summary>
/// 戦争マップ用のヘルパー
/// 現在の状態を保持するために使用する
/// </summary>
public class WarMapMockHelper
{
	private const int NpcVillageID = 50075;

	/// <summary>
	/// シングルトン
	/// </summary>
	private static WarMapMockHelper _instance;

	/// <summary>
	/// 自分のユーザーID
	/// </summary>
	private int SelfUserId = 0;

	/// <summary>
	/// 現在保持されている, タイル情報
	/// </summary>
	private Dictionary<string, WarMapTile> mapTiles = new Dictionary<string, WarMapTile>();
	/// <summary>
	/// 現在保持されている, アライアンス情報
	/// </summary>
	private Dictionary<int, Alliance> alliances = new Dictionary<int, Alliance>();
	/// <summary>
	/// 現在保持されている, ユーザー情報
	/// </summary>
	private Dictionary<int, UserInfo> users = new Dictionary<int, UserInfo>();
	/// <summary>
	/// 現在保持されている, 村情報
	/// </summary>
	private Dictionary<int, VillageInfo> villages = new Dictionary<int, VillageInfo>();

	/// <summary>
	/// 初期化用コンストラクタ 
	/// </summary>
	private WarMapMockHelper()
	{
	}

	/// <summary>
	/// 全ての村に振るID(暫定)
	/// </summary>
	private static int villageCounter = 50075;

    /// <summary>
    ///　インスタンス取得用
    /// </summary>
    public static WarMapMockHelper Instance
    {
        get
        {
            // The instance is created on first access and shared from then on.
            if (_instance == null)
            {
                _instance = new WarMapMockHelper();
            }
            return _instance;
        }
    }

	/// <summary>
	/// 探索隠し用
	/// </summary>
	public Dictionary<string, WarMapTile> MapTiles
	{
		// The live dictionary is returned, so callers change the helper's own state.
		get { return mapTiles; }
	}
	public Dictionary<int, VillageInfo> Villages
	{
		get { return villages; }
	}

    public void MapTileFilledToNPCTile(int mapSize)
    {
        WarMapTile tile = null;

        int initRelationType;
        int initVillageType;
        int panelPArrenID;

        int npcCount;

        int tx;
        int ty;
        // The grid spans mapSize plus 20 on each axis, centered on the origin; for mapSize 10,
        // xMax is 30 and x runs from -15 to 14.
        int xMax = mapSize + 20;
        int yMax = mapSize + 20;

        for (var y = 0; y < yMax; y++)
        {
            for (var x = 0; x < xMax; x++)
            {

                tx = 0 + (x - (int)(xMax * 0.5f));
                ty = 0 + (y - (int)(yMax * 0.5f));

                initRelationType = 4;
                initVillageType = 3;
                // Relation 4 with village type 3 matches no branch, so every tile gets pattern 22.
                panelPArrenID = GetPanelPatternId(initRelationType, initVillageType);


                // The count runs from 0 to 1999, because the integer Range excludes its upper
                // bound.
                npcCount = UnityEngine.Random.Range(0, 2000);


                tile = new WarMapTile(tx, ty, 18, initRelationType, panelPArrenID, null, npcCount, null);
                // Add throws on an existing key, so a second fill without clearing mapTiles fails.
                mapTiles.Add(ConvertPositionToKey(tx, ty), tile);

            }
        }
    }
	public static int GetPanelPatternId(int relationType, int villageType)
	{
		// Relation 4 with type 0 gives 3000 and with type 2 gives 2000; any other relation with
		// type 0 gives 1000; all else gives 22.
		if(relationType == 4)
		{//中立
			if(villageType == 0)
			{//遊牧民
				return 3000;
			}
			else if(villageType == 2)
			{//NPC
				return 2000;
			}
		}
		else
		{//他人 
			if(villageType == 0)
			{//遊牧民
				return 1000;
			}
		}
		return 22;
	}

	/// <summary>
	/// XYの組み合わせから, キーを返す
	/// </summary>
	public static string ConvertPositionToKey(int x, int y)
	{
		// For example, (3, -2) becomes "[3,-2]".
		return string.Format("[{0},{1}]", x, y);
	}

	/// <summary>
	/// キーから, マップタイル情報を返す
	/// </summary>
	public WarMapTile GetMapTile(int x, int y)
	{
		WarMapTile tile = null;
		if(!mapTiles.TryGetValue(ConvertPositionToKey(x, y), out tile))
		{
			return null;
		}
		return tile;
	}

	/// <summary>
	/// ユーザーID + タイル情報から, 村の情報を生成する
	/// </summary>
	public void ChangeTileOwner(int x, int y, VillageType villageType, int? userId, int? protectEndTimeSpan)
	{
		VillageInfo village = null;
		// The village is created and stored even when no tile exists at x and y; a null userId
		// falls back to user 1.
		village = this.CreateVillage(x,y,villageType, userId.HasValue ? userId.Value : 1);
		WarMapTile tile = this.GetMapTile(x, y);

		if(tile != null)
		{
			UserInfo userInfo = userId != null ? this.GetUserInfo(userId.Value) : this.GetUserInfo(1);
			// A fresh tile replaces the old one, keeping its position, relation, pattern and
			// points but carrying the new village.
			tile = new WarMapTile(tile.MapTileX, tile.MapTileY, 18, tile.RelationType, tile.PanelPatternId, null, tile.TilePoint, village.village);
			mapTiles[ConvertPositionToKey(tile.MapTileX, tile.MapTileY)] = tile;

			// 親密度設定(先にやらないとPanelPatternIdの計算がおかしくなる)
			int autoRelationType = this.GetRelationType(tile);
			tile.SimpleVillage.User = userInfo.User;
			tile.SimpleVillage.Alliance = userInfo.Alliance;
            tile.RelationType = autoRelationType;

			if(protectEndTimeSpan != null)
			{
				// The protection end is the game's current time plus the given seconds, stored as
				// a string.
				tile.ProtectEndDate = (Solleren.TSS.Models.GameModel.Current.Now + new TimeSpan(0, 0, protectEndTimeSpan.Value)).ToString();
			}
			// The pattern is computed last so that it uses the relation just derived.
			tile.PanelPatternId = GetPanelPatternId(autoRelationType, (int)villageType);
		}
		else
		{
			UnityEngine.Debug.Log(String.Format("x:{0} y:{1} Access Violation Warning!", x, y));
		}
	}

    private int GetRelationType(Solleren.TSS.RPC.WarMapTile tile)
	{
		int relationType = 4;
		UserInfo selfUser = this.GetUserInfo(SelfUserId);
		UserInfo npcUser = this.GetUserInfo(1);
		// Owned by the self user gives 1, owned by user 1 gives 4, same alliance as the self user
		// gives 2, and any other alliance gives 5.
		if(selfUser.User.UserId == tile.SimpleVillage.User.UserId)
		{
			relationType = 1;
		}
		else if(tile.SimpleVillage.User.UserId == npcUser.User.UserId)
		{
			relationType = 4;
		}
		else if(tile.SimpleVillage.Alliance.AllianceId == selfUser.Alliance.AllianceId)
		{
			relationType = 2;
		}
		else if(tile.SimpleVillage.Alliance.AllianceId != selfUser.Alliance.AllianceId)
		{
			relationType = 5;
		}
		return relationType;
	}

	/// <summary>
	/// アライアンス情報を生成する
	/// </summary>
	public Alliance CreateNewAlliance(string name, int allianceId)
	{
		Alliance alliance = null;
		if(alliances.TryGetValue(allianceId, out alliance))
		{
			// An existing id returns the stored alliance, and the new name is ignored.
			return alliance;
		}

		alliance = new Alliance(allianceId, name);
		alliances.Add(allianceId, alliance);
		return alliance;
	}

	/// <summary>
	/// キー検索でアライアンス情報を取得
	/// </summary>
	public Alliance GetAlliance(int id)
	{
		Alliance org = null;
		if(!alliances.TryGetValue(id, out org))
		{
			return null;
		}
		return org;
	}

	/// <summary>
	/// ユーザー作那生成
	/// </summary>
	public UserInfo CreateNewUser(string name, int userId, int? allianceId, bool isSelf = false)
	{
		UserInfo user = null;
		if(users.TryGetValue(userId, out user))
		{
			// An existing user comes back unchanged, and isSelf is then ignored.
			return user;
		}

		user = new UserInfo();
		user.User = new SimpleUser(userId, name);
		// Without an alliance id, each user gets a private alliance with its own id and name; for
		// example, user 7 named "A" gets alliance 7 "A". A given id that was never created yields
		// null.
		user.Alliance = allianceId != null ? this.GetAlliance(allianceId.Value) : this.CreateNewAlliance(name, user.User.UserId);
		users.Add(userId, user);

		if(isSelf)
		{
			SelfUserId = userId;
		}
		return user;
	}

	/// <summary>
	/// キー検索でユーザー情報を取得する
	/// </summary>
	public UserInfo GetUserInfo(int id)
	{
		UserInfo org = null;
		if(!users.TryGetValue(id, out org))
		{
			return null;
		}
		return org;
	}

	/// <summary>
	/// 村の情報を生成,保持する
	/// </summary>
	public VillageInfo CreateVillage(int x, int y, VillageType villageType, int? userId)
	{
		VillageInfo v = new VillageInfo();
		var villageName = this.GetVillageName(x, y);

		// The village owner's user and alliance are copied from the stored user info, falling back
		// to user 1.
		UserInfo userInfo = userId.HasValue ? this.GetUserInfo(userId.Value) : this.GetUserInfo(1);

		var user = userInfo.User;
		var alliacne = userInfo.Alliance;

		v.village = new WarSimpleVillage(villageCounter, (int)villageType, villageName,
			user, x, y, alliacne, null, null, null);

		// Each new village starts with an empty control-ratio list.
		v.controlRatio = new List<WarControlRatio>();

		villages.Add(villageCounter, v);
		villageCounter++;
		return v;
	}

	/// <summary>
	/// キー検索で村を取る
	/// </summary>
	public VillageInfo GetVillageInfo(int id)
	{
		VillageInfo org = null;
		if(!villages.TryGetValue(id, out org))
		{
			return null;
		}
		return org;
	}

	/// <summary>
	/// ダミーの名前を生成する
	/// </summary>
	private string GetVillageName(int x, int y)
	{
		// Every village gets this same placeholder name, whatever its position.
		return "?????????";
	}

	/// <summary>
	/// Pairs a user with that user's alliance as stored by CreateNewUser.
	/// </summary>
	public class UserInfo
	{
		public SimpleUser User
		{
			get;
			set;
		}
		public Alliance Alliance
		{
			get;
			set;
		}
	}
	/// <summary>
	/// Stores a village together with its control ratios; the entry is keyed by the village's id in
	/// villages.
	/// </summary>
	public class VillageInfo
	{
		public WarSimpleVillage village { get; set; }
		public List<WarControlRatio> controlRatio { get; set; }
	}

}
