/*
 * Builds a fixed set of dummy game data and pushes it into the shared GameModel.Current, so game
 * screens can run without a server. The first read of Instance creates the single object and runs
 * UpDate. UpDate sets the world, units, cards, user points, villages and resources, then gathers
 * them into one LoginUserInfo. Cards, villages, war villages, bookmarks and the resource status
 * are built on first request and cached in fields. Map tiles are worked out from their coordinates
 * with modular arithmetic. The war and strife mocks compute phase timestamps and one response per
 * phase, then copy one phase into the model. JSON data is read from MockData files by
 * LoadJsonData, which prefers a .local.json file over the plain one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using LitJson.Solleren;
using UnityEngine;

/// <summary>
/// Game Data for Mock
/// </summary>
public partial class MockHelper
{
	/// <summary>
	/// Stays null until the first read of Instance; nothing else assigns it.
	/// </summary>
	private static MockHelper _instance = null;
	/// <summary>
    /// Returns a singleton Instance.
    /// 
    /// シングルトンの Instanceを返します。
    /// </summary>
    public static MockHelper Instance {
		get {
			// The object is created on the first read only; every later read returns that same
			// object.
			if (_instance == null) {
				// The field is assigned before UpDate runs, so the calls to Instance inside UpDate
				// get this object back instead of constructing another one.
				_instance = new MockHelper ();
				_instance.UpDate ();
			}
			return _instance;
		}
	}

	/// <summary>
	/// With a private constructor, the Instance getter is the only way to obtain an object.
	/// </summary>
	private MockHelper() {}

	// ダミユーザーの用のリソースデータ
	private static ResourceStatus resourceStatus;

	// ダミユーザーの用のカードデータ
	private List<CardCharacter> cardList;

	// ダミユーザーの用の武将カードのデータ
	private List<CardCharacter> cardCardCharacterList;

	// ダミユーザーの用の拠点データ
	private List<Village> villageList;

	// ダミユーザーの用の聖戦拠点のデータ
	private List<WarVillage> warVillageList;

	// ダミユーザーの用の聖戦同盟ブックマークのデータ
	private List<BookmarkMap> warAllianceBookmarks;

	/// <summary>
	/// Read from GameModel.Current when the object is constructed, so GameModel.Current must
	/// already exist before Instance is first read.
	/// </summary>
	private CardModelBase cardModel = GameModel.Current.Card;

	/// <summary>
	/// ダミー部隊リスト
	/// </summary>
	public List<Unit> UnitList = Unit.ParseList( @"[
		{""unit_id"":1437,""village_id"":10076,""front_card_id"":10001,""middle_card_id"":10002,""back_card_id"":10003,""move_type"":0},
		{""unit_id"":1438,""village_id"":10076,""front_card_id"":10004,""middle_card_id"":10005,""back_card_id"":10006,""move_type"":0},
		{""unit_id"":1439,""village_id"":10076,""front_card_id"":10007,""middle_card_id"":10008,""back_card_id"":10009,""move_type"":0},
		{""unit_id"":1437,""village_id"":10000,""front_card_id"":10010,""move_type"":0},
		{""unit_id"":1438,""village_id"":10000,""middle_card_id"":10011,""move_type"":0},
		{""unit_id"":1439,""village_id"":10000,""move_type"":0},
		{""unit_id"":1437,""village_id"":10001,""back_card_id"":10012,""move_type"":0},
		{""unit_id"":1438,""village_id"":10001,""move_type"":0},
		{""unit_id"":1439,""village_id"":10001,""move_type"":0},
		{""unit_id"":1437,""village_id"":10002,""front_card_id"":null,""middle_card_id"":null,""back_card_id"":null,""move_type"":0},
		{""unit_id"":1437,""village_id"":20000,""move_type"":0},
		{""unit_id"":1438,""village_id"":20000,""move_type"":0},
		{""unit_id"":1439,""village_id"":20000,""move_type"":0},
		{""unit_id"":1437,""village_id"":20001,""move_type"":0},
		{""unit_id"":1438,""village_id"":20001,""move_type"":0},
		{""unit_id"":1439,""village_id"":20001,""move_type"":0},
		{""unit_id"":1437,""village_id"":30000,""move_type"":0},
		{""unit_id"":1438,""village_id"":30000,""move_type"":0},
		{""unit_id"":1439,""village_id"":30000,""move_type"":0},
		{""unit_id"":1437,""village_id"":30001,""move_type"":0},
		{""unit_id"":1438,""village_id"":30001,""move_type"":0},
		{""unit_id"":1439,""village_id"":30001,""move_type"":0},
		{""unit_id"":1437,""village_id"":40000,""move_type"":0},
		{""unit_id"":1438,""village_id"":40000,""move_type"":0},
		{""unit_id"":1439,""village_id"":40000,""move_type"":0},
		{""unit_id"":1437,""village_id"":40001,""move_type"":0},
		{""unit_id"":1438,""village_id"":40001,""move_type"":0},
		{""unit_id"":1439,""village_id"":40001,""move_type"":0},
		{""unit_id"":1437,""village_id"":50000,""move_type"":0},
		{""unit_id"":1438,""village_id"":50000,""move_type"":0},
		{""unit_id"":1439,""village_id"":50000,""move_type"":0}
]");


	/// <summary>
	/// Six times, 0 to 50 minutes apart, measured from when the object is constructed rather than
	/// when they are used. InitializeGetStrifeInfoMock reads entries 0 to 4, so its match times can
	/// already lie in the past if it runs long after Instance was created.
	/// </summary>
	public List<DateTime> warMatchTimeList = new List<DateTime>{	DateTime.Now.AddMinutes(0),
																	DateTime.Now.AddMinutes(10),
																	DateTime.Now.AddMinutes(20),
																	DateTime.Now.AddMinutes(30),
																	DateTime.Now.AddMinutes(40),
																	DateTime.Now.AddMinutes(50)
															   };

	/// <summary>
	/// 更新
	/// </summary>
	public void UpDate()
	{
		// UpDate first fills the game model (world, units, cards, points, villages, resources) and
		// only then builds DummyLoginUserInfo, because that object reads those values back from
		// the model. The image base is a fixed string.
		var imageUrlBase = "http://tss.example/~dev/tss/public_html";
		var soundUrlBase = "file://" + Directory.GetCurrentDirectory().Replace("\\", "/") + "/../";
		// The world is replaced on every UpDate call, using fixed flags and a fixed CurrentTime
		// string.
		GameModel.Current.SetWorld( new GameWorld( Id:99, Name:"ワールド99", Url:"agepoyo", ImageUrlBase:imageUrlBase, SoundUrlBase:soundUrlBase, Version:"gameVersion:1.01", OpenDate:"20xx/x/xx~", IsLevelingEnable:false, IsServerCloseEnable:false, IsScoreRankingEnable:false, IsMoneyInsufficient:false, IsNightMode:false, IsCastleListUpdatable:false, MasterVer:new MasterVersion(), CurrentTime: "2012/3/1 12:11:0", IsExchangePostEnable:true, FacebookLoginUrl:null, LineLoginUrl:null, IsWorldOpen:null, FacebookAppId:null, IsRpcLogEnable:false ));

		// ユニットリストの作成
		cardModel.Units.Init (UnitList);

		// ダミーのカードリストの作成
		cardModel.Cards.Init (Instance.GetCardList ());

		// ユーザー・ポイント
		UserPoint = new UserPoint (
			10000,
			10000,
			0,
			10000,
			5300,
			10000
		);

		// ユーザーの持っている拠点のダミー作成
		GameModel.Current.WorldMap.Village.Villages.Init (Instance.GetVillageList ().Cast<IVillage>());

		// 編成キュー
		var troopQueue = cardModel.BattleQueue.ToList ();

		// リソースの更新の仕方のテスト
		GameModel.Current.City.UpdateResource (GetResourceStatus ());

		// The status is read back from City after UpdateResource has run, and this object is the
		// one edited and placed in the login info.
		ResourceStatus resource = GameModel.Current.City.ResourceStatus;
		// Overrides fame after the update, so the login info reports 10 rather than the current
		// value parsed in GetResourceStatus.
		resource.Fame.Current = 10;

		// ログインユーザー情報
		DummyLoginUserInfo = new LoginUserInfo(
			fbSignature:				"TSSID",
			serverTime:					GameModel.Current.Now.ToString() ,
			userPoint:					UserPoint ,
			resource:					resource ,
			user:						new SimpleUser( 0, "hoge" ) ,
			alliance:					new Alliance( 0, "hoge alli" ) ,
			allianceRank:				0 ,
			villages:					GameModel.Current.WorldMap.Village.Villages.GetList<Village>() ,
			cards:						cardModel.Cards.ToList<CardCharacter>() ,
			units:						cardModel.Units.ToList<Unit>() ,
			maxCardCount:				cardModel.MaxCardNum ,
			extendCardCount:			cardModel.RewardExtendCardNum ,
			pieceReward:				null ,
			hasConsecutiveBonus:		true ,
			mobilemap:					null ,
			allianceBattleReward:		null ,
			cardBattleQueue:			troopQueue ,
			facilityQueue:				GameModel.Current.City.FacilityQueue.ToList() ,
			territoryQueue:				GameModel.Current.WorldMap.TerritoryQueue.ToList() ,
			troopQueue:					cardModel.TroopQueue.ToList() ,
			entryCount:					10 ,
			maxEntryCount:				11 ,
			stockCount:					30 ,
			maxStockCount:				50 ,
			personalScore:				new List<double>{ 0, 0, 0, 0, 0, 0 },
			loginBonus:					null ,
			sumHour:					80 ,
			version:					"3" ,
			isNotOpenednews:			true ,
			ChargeStatus:				GameModel.Current.User.ChargeStatus ,
			chargeStatusLastModified:	new List<ChargeStatus> { 
												new ChargeStatus ( 18, "2011/11/12\n12:34:56" ) ,
												new ChargeStatus ( 18, "21/11/12\n12:34:56" ) ,
												new ChargeStatus ( 18, "2011/11/13\n1:34:56" ) ,
												new ChargeStatus ( 18, "2011/12/22\n12:24:56" ) ,
												new ChargeStatus ( 18, "2099/11/12\n12:34:56" )
			} ,
			BookmarkMaps:				new List<BookmarkMap>{
				new BookmarkMap( 0, "まずはここを攻めよう", 0, 0, "ABCDE" ),
				new BookmarkMap( 0, "その次はここね", 10, 1, "ABCDE" )
				} ,
			newInfoNotification:		new NewInfoNotification(	true,
																	true,
																	true,
																	34,
																	213,
																	256,
																	60,
																	10, 
																	true,
																	false),
			battleResourceLimitCount:	null,
			triggerFunds:				60,
			triggerFunds2:				10,
			soulStone:					100,
			fSDuelLastModified:			"2012/04/09 12:34:46",
			questNo:					null,
			companyCampaignInfo:		new CampaignInfo( "2013/01/11\n15:01:56" ),
			isBeginner:					true,
			isSixStars: 				false,
			isReturnUser:				false
		);
		// コラボIDをセット
		GameModel.Current.LoginInfo.CollaboId = 1;
    }
	
	/// <summary>
	/// ログイン時のダミーユーザー情報を取得する
	/// </summary>
	public LoginUserInfo DummyLoginUserInfo { get; set; }

	/// <summary>
	/// Only UpDate assigns this, so it is null until UpDate has run.
	/// </summary>
	public UserPoint UserPoint { get; private set; }

	/// <summary>
	/// The cache is static, so it is shared by all callers. The JSON is parsed once, and every
	/// caller receives the same object, which means a change made through one reference is seen by
	/// all of them.
	/// </summary>
	public static ResourceStatus GetResourceStatus() {
		if ( resourceStatus == null ) {
			// The parsed values give caps of 20000 money and 10000 mana, with current amounts
			// equal to those caps and rare metal at 0.
			resourceStatus = ResourceStatus.Parse (@"{
				""fame"" : {
					""current"" : 32.832407407407,
					""total"" : 32.832407407407,
					""next_time"" : 5
				},
				""current_resource"" : {
					""money"" : 20000,
					""mana"" : 10000,
					""rare_metal"" : 0
				},
				""max_resource"" : {
					""money"" : 20000,
					""mana"" : 10000,
					""rare_metal"" : 99999
				},
				""hour_money"" : 3600,
				""hour_mana"" : 60,
				""bonus_hour_money"" : 0,
				""bonus_hour_mana"" : 0,
				""charge_bonus_hour_money"" : 0,
				""charge_bonus_hour_mana"" : 0
			}");
		}
		return resourceStatus;
	}
	
	/// <summary>
	/// 8,8,8,8,8,8,9種類のカードを保持した List<CardCharacter>
	/// </summary>
	public List<CardCharacter> GetCardList() {
		// Built on first call and cached. Later calls return the same list, even if
		// CardCardCharacterList changes afterwards.
		if ( cardList == null ) {
			// The counter runs through the 21 indices below in order, so the cards get ids 10000
			// to 10020. The unit list refers to card ids 10001 to 10012, which fall inside this
			// range.
			int cardId = 10000;
			// Each number is an index into CardCardCharacterList, so that list must hold at least
			// 10 entries (index 9), or the lookup throws. Index 8 appears ten times, giving ten
			// cards made from the same template.
			cardList =
				new[] { 0, 1,2,2,2, 3, 4, 5,6, 7, 8, 8,8, 8, 8, 8, 8, 8, 8, 8, 9}
				.Select( x => {
					// The template is cloned before its CardId and Skill are set, instead of
					// editing the entry in CardCardCharacterList itself.
					var result = CardCardCharacterList[ x ].Clone();
					// Post-increment assigns the current value and then advances it. ToList
					// enumerates the entries in order, so the ids follow the order of the array.
					result.CardId = cardId++;
					// Replaces any skills that came from the template with a single fixed skill.
					result.Skill = new List<Skill>
					{
						new Skill( 10, 10, 500 )
					};	 
					return result;
				 })
				.ToList();
		}
		return cardList;
	}

	/// <summary>
	/// 武将を9人持った　List<武将CardCharacter>を作る
	/// </summary>
	public List<CardCharacter> CardCardCharacterList {
		get {
			// Loaded once from the file named after the type plus "List"
			// (CardCharacterList.local.json or CardCharacterList.json) and then cached.
			if ( cardCardCharacterList == null ) {
				cardCardCharacterList = (List<CardCharacter>)MockDataList<CardCharacter>();
			}
			return cardCardCharacterList;
		}
	}


	/// <summary>
	/// 戦国の樹で取得できるカードを作る
	/// </summary>
	public CardCharacter TreeCard( int idIncrement )
	{
		// The value 4013 is used as the card type. No separate card id is passed to the
		// constructor.
		var cardId = 4013;
		var cardType = cardId;
		var cardNo = 15660;
		string deleteAt = null;
		// Nine values, one per troop kind, in the order given by the inline comments. The list
		// passed for LastRankingScores uses the same order.
		List<double> battleParameters = new List<double>{
			7000,			// 槍武者初期値(0)
			7000,			// 騎馬初期値(1)
			10,				// 忍び初期値(2)
			29,				// 弓兵初期値(3)
			50,				// 鉄砲足軽初期値(4)
			     18,		// 神職初期値(5)
			     10,		// 水軍初期値(6)
			     10,		// 火薬庫初期値(7)
			     22,		// 攻城兵器初期値(8)
		};
		var matchRank = 90;
		var star = 3;
		var skillLevel = 0;
		bool isLeader = false;
		bool? isCollaboCard = false;
		List<double?> LastRankingScores = new List<double?>{
			null,			// 槍武者ランキングスコア(0)
			null,			// 騎馬ランキングスコア(1)
			null,			// 忍びランキングスコア(2)
			null,			// 弓兵ランキングスコア(3)
			null,			// 鉄砲足軽ランキングスコア(4)
			null,			// 神職ランキングスコア(5)
			null,			// 水軍ランキングスコア(6)
			null,			// 火薬庫ランキングスコア(7)
			null,			// 攻城兵器ランキングスコア(8)
		};
		int? myIndex = 0;
		// The two type lists have different lengths: six entries for strategists and five for arms
		// dealers.
		List<int?> maxStrategistTypes = new List<int?>() { 1, 2, 1, 1, 0, 1 };
		List<int?> maxArmsDealerTypes = new List<int?>() { 1, 0, 2, 1, 0 }; 
		var sr = 4601;
		int acceleratedAt = 0;
		var createdAt = "2012-10-12 14:54:10";
		var updatedAt = "2012-10-12 14:54:10";
		var rareStoneModifiedAt = "2012-10-12 14:54:10";
		bool? isOnSale = null;
		bool? ownCard = null;
		bool? salesError = null;
		// Seven frame values, in the order given by the inline comments.
		var frames = new List<double?>{
				8370,			// 槍フレーム(0)
				8370,			// 旗フレーム(1)
				610,			// 忍フレーム(2)
				13070,			// 弓フレーム(3)
				3120,			// 鉄砲フレーム(4)
				     15,		// 錫杖フレーム(5)
				     28,		// 船フレーム(6)
		};
		bool isEvent = false;
		// アビリティ
		List<Skill> skills = new List<Skill>();
		// The card gets exactly one skill.
		skills.Add(new Skill(2090, 1, 0));

		// The arguments are positional. The three literal nulls fill slots that have no local
		// variable, so this order must match the CardCharacter constructor.
		return new CardCharacter( cardType, cardNo, matchRank, star, skillLevel, isLeader, isCollaboCard, battleParameters, LastRankingScores, null, myIndex, maxStrategistTypes, maxArmsDealerTypes, sr, acceleratedAt, createdAt, deleteAt, updatedAt, null, rareStoneModifiedAt, null, isOnSale, ownCard, salesError, frames, isEvent, skills );
	}


	// ダミー用の戦場を3✕3表示する
	public List<WarMapTile> GetWarMapData( int centerX, int centerY, int size )
	{
		// Builds a size-by-size grid. i walks the rows and j the columns, so dataIndex equals
		// i*size+j.
		int x, y;
		int sizeX = size, sizeY = size;
		List<WarMapTile> mapList = new List<WarMapTile>();
		int dataIndex = 0;
		for( int i = 0 ; i < sizeX ; ++i ) {
			for( int j = 0 ; j < sizeY ; ++j ) {
				// x grows to the right from centerX - size/2, and y starts at centerY + size/2 and
				// falls row by row, so the first row is the highest y. For example, size 3 at
				// (10,10) gives x values 9 to 11 and y values 11, 10, 9. An even size such as 4
				// gives offsets -2 to 1.
				x = centerX + ( j - sizeY / 2 );
				y = centerY - ( i - sizeX / 2 );

				// Only tiles whose column is a multiple of 5 or whose row is a multiple of 7 get a
				// tile; the rest are skipped. In C#, a negative x such as -10 still gives
				// remainder 0. For size 3 at (10,10), only the column x=10 qualifies, giving three
				// tiles.
				if ( x % 5 == 0 || y % 7 == 0 ) {
					var relationType = GetRelationType( x, y );
					// The village id is the index in the full grid. The same user name string is
					// passed for every tile.
					var village = GetWarSimpleVillage( dataIndex, x, y, "一二三四五六七八九十壱弐" );

					mapList.Add( new WarMapTile(
						x: x,
						y: y,
						worldId: 18,
						relationType: relationType,
						panelPatternId: GetPanelPatternId( relationType.Value, village.VillageType ),
						background: null,
						isWarTerm: 1,
						village: village
					) );
				}
				// This counts skipped cells too, so ids stay tied to grid position rather than to
				// the number of tiles added.
				++dataIndex;
			}
		}
		return mapList;
	}

	// ダミー用の戦場を3✕3表示する
	public List<MapTile> GetMapData( int centerX, int centerY, int size )
	{
		// Uses the same grid walk and filter as GetWarMapData, but builds MapTile objects with
		// SimpleVillage data and no war-term flag.
		int x, y;
		int sizeX = size, sizeY = size;
		List<MapTile> mapList = new List<MapTile>();
		int dataIndex = 0;
		for( int i = 0 ; i < sizeX ; ++i ) {
			for( int j = 0 ; j < sizeY ; ++j ) {
				x = centerX + ( j - sizeY / 2 );
				y = centerY - ( i - sizeX / 2 );

				// The same filter as the war map: columns that are multiples of 5 or rows that are
				// multiples of 7.
				if ( x % 5 == 0 || y % 7 == 0 ) {
					var relationType = GetRelationType( x, y );
					var village = GetSimpleVillage( dataIndex, x, y, "一二三四五六七八九十壱弐" );

					mapList.Add( new MapTile(
						x: x,
						y: y,
						worldId: 18,
						relationType: relationType,
						panelPatternId: GetPanelPatternId( relationType.Value, village.VillageType ),
						background: null,
						village: village
					) );
				}
				// Counts every cell, kept or not, so village ids match grid positions.
				++dataIndex;
			}
		}
		return mapList;
	}

	/// <summary>
	/// Both villageType and stageType come from GetVillageType. The user's id equals the village
	/// id, and strength, hit points and level are fixed.
	/// </summary>
	private SimpleVillage GetSimpleVillage( int id, int x, int y, string userName )
	{
		return new SimpleVillage(
			villageId:		id,
			villageType:	GetVillageType( x, y ),
			villageName:	GetVillageName( x, y ),
			x:				x,
			y:				y,
			simpleUser:		new SimpleUser( id, userName ),
			alliance:		GetAlliance( x, y ),
			mainStrength:	10000,
			terrainType:	1,
			runeId:			9,
			undefeat:		null,
			stageType:		GetVillageType( x, y ),
			castleLevel:	1,
			hitPoint:		3000,
			maxHitPoint:	4000,
			acceleration:	null
		);
	}

	/// <summary>
	/// Leaves castleLevel and hitPointRatio null, unlike GetSimpleVillage, which fills in level and
	/// hit points.
	/// </summary>
	private WarSimpleVillage GetWarSimpleVillage( int id, int x, int y, string userName )
	{
		return  new WarSimpleVillage(
			villageId:		id,
			villageType:	GetVillageType( x, y ),
			villageName:	GetVillageName( x, y ),
			simpleUser:		new SimpleUser( id, userName ),
			x:				x,
			y:				y,
			alliance:		GetAlliance( x, y ),
			mainStrength:	10000,
			castleLevel:	null,
			hitPointRatio:	null
		);
	}	
	
	private int? GetRelationType( int x, int y )
	{
		// Math.Abs folds negative sums onto positive ones, so x+y = -1 and x+y = 1 both give 1,
		// and so map to relation 2. Math.Abs throws OverflowException when the sum is
		// int.MinValue.
		int type = Math.Abs( x + y ) % 5;

		// Maps remainders 0 to 4 onto relation types 1 to 5. For example, x=3 and y=-1 gives 2,
		// which becomes 3.
		switch( type ) {
		case 0:		return 1;
		case 1:		return 2;
		case 2:		return 3;
		case 3:		return 4;
		case 4:		return 5;
		}
		return null;
	}

	/// <summary>
	/// Only relation type 4 can give 3000 or 2000. Outside relation 4, only villageType 0 gives
	/// 1000. Every other pair falls through to 22, for example relation 4 with villageType 3.
	/// </summary>
	private int GetPanelPatternId( int relationType, int villageType )
	{
		// 城
		if ( relationType == 4 ) {
			if ( villageType == 0 ) return 3000;	//自分敵か未所属
			if ( villageType == 2 ) return 2000;	//自分の拠点
		}
		else {
			if ( villageType == 0 ) return 1000;	//聖戦拠点
		}
		return 22;
	}
	
	private int GetVillageType( int x, int y )
	{
		// Casting to uint before taking % 4 gives the non-negative remainder for negative sums,
		// because 2^32 is a multiple of 4. For example, -1 becomes 4294967295, and % 4 gives 3.
		// GetRelationType uses Math.Abs instead, so for the same -1 it gives 1.
		uint mod = (uint)( (int)( x + y ) ) % 4;
		int villageType;
		// Remainders 0 and 1 both give type 0, so results are only 0, 2 or 3. This means
		// GetPanelPatternId never sees villageType 2 for mod 1.
		switch( mod ) {
			case 0:		villageType = 0;		break;
			case 1:		villageType = 0;		break;
			case 2:		villageType = 2;		break;
			case 3:		villageType = 3;		break;
			default:	villageType = 0;		break;
		}
		return villageType;
	}
	
	private string GetVillageName( int x, int y )
	{
		// Uses the same wrap-around remainder as GetVillageType, so a tile's name pattern lines up
		// with its village type.
		uint mod = ( (uint)(int)( x + y ) ) % 4;
		string name = string.Empty;
		switch( mod ) {
			// Remainders 0 and 2 add the coordinates to the name, so (3,1), whose sum 4 gives
			// remainder 0, ends with "3,1". Remainders 1 and 3 give fixed names.
			case 0:	name = "新規城"+ x + "," + y;			break;
			case 1:	name = "城";				break;
			case 2:	name = "新規砦" + x + "," + y;			break;
			case 3:	name = "城砦城砦城砦城砦城砦城砦";			break;
		}
		return name;
	}

	private Alliance GetAlliance( int x, int y )
	{
		uint mod = ( (uint)(int)( x + y ) ) % 4;
		Alliance alliance = new Alliance();
		// The alliance id is the remainder itself, 0 to 3. So tiles with remainders 0 and 1 share
		// village type 0 but belong to different alliances.
		alliance.AllianceId = (int)mod;
		switch( mod ) {
			case 0:	alliance.AllianceName = "同盟";			break;
			case 1:	alliance.AllianceName = "AllianceName";			break;
			case 2:	alliance.AllianceName = "同盟同盟同盟同盟同盟同A";	break;
			case 3:	alliance.AllianceName = "同盟同盟同盟同盟同盟同B";	break;
		}
		return alliance;
	}
	
	private string GetProtectDate( int x, int y )
	{
		// Picks one of four fixed time strings, using the same remainder rule as the other
		// coordinate helpers.
		uint mod = ( (uint)(int)( x + y ) ) % 4;
		string date = string.Empty;
		switch( mod ) {
			case 0:	date = "20:11:11";		break;
			case 1:	date = "08:08:06";		break;
			case 2:	date = "03:00:00";		break;
			case 3:	date = "12:12:00";		break;
		}
		return date;
	}
	
	/// <summary>
	/// 現在、ユーザが保持している領土データ
	/// </summary>
	public List<Village> GetVillageList() {
		// Built once and cached. UpDate loads these seven villages into the world map, and the
		// login info reads them back from there.
		if ( villageList == null ) {
			villageList = new List<Village>();
			// The first village sits at the origin and has the largest strength.
			villageList.Add ( new Village(
				villageId:			10076,
				user:				new SimpleUser( 1000, "UserName" ),
				villageName:		"城城城城城城城城城城城城",
				x:					0,
				y:					0,
				villageType:		0,
				mainStrength:		999999,
				terrainType:		40,
				terrainLv:			1000,
				isUndefeat:			false,
				concurrentlyMaxHp:	100,
				maxHitPoint:		200,
				facilities:			GetFacilityList(10076),
				lastHealingDate: 	"2011-06-27 16:12:12",
				stageType :			1,
				castleLevel :		3
			));
			villageList.Add ( new Village(
				villageId:			10000, 
				user:				new SimpleUser( 1000, "UserName" ),
				villageName:		"Castle", 
				x:					13, 
				y:					14, 
				villageType:		0, 
				mainStrength:		40, 
				terrainType:		200, 
				terrainLv:			10, 
				isUndefeat:			false, 
				concurrentlyMaxHp:	100, 
				maxHitPoint:		200, 
				facilities:			GetFacilityList(10000),
				lastHealingDate: 	"2011-06-27 16:12:12",
				stageType :			2,
				castleLevel :		1
			));
			villageList.Add ( new Village(
				villageId:			10001, 
				user:				new SimpleUser( 1000, "UserName" ),
				villageName:		"Castle2", 
				x:					-333, 
				y:					-333, 
				villageType:		0, 
				mainStrength:		42, 
				terrainType:		207, 
				terrainLv:			10, 
				isUndefeat:			false, 
				concurrentlyMaxHp:	30, 
				maxHitPoint:		30, 
				facilities:			GetFacilityList(10001),
				lastHealingDate: 	"2011-06-27 16:12:12",
				stageType :			2,
				castleLevel :		1
			));
			villageList.Add ( new Village(
				villageId:			10002, 
				user:				new SimpleUser( 1000, "UserName" ),
				villageName:		"Castle3", 
				x:					0, 
				y:					1, 
				villageType:		0, 
				mainStrength:		40, 
				terrainType:		200, 
				terrainLv:			10, 
				isUndefeat:			false, 
				concurrentlyMaxHp:	30, 
				maxHitPoint:		30, 
				facilities:			GetFacilityList(10002),
				lastHealingDate: 	"2011-06-27 16:12:12",
				stageType :			2,
				castleLevel :		1
			));
			villageList.Add ( new Village(
				villageId:			20000, 
				user:				new SimpleUser( 1000, "UserName" ),
				villageName:		"Castle4", 
				x:					0, 
				y:					1, 
				villageType:		0, 
				mainStrength:		30, 
				terrainType:		200, 
				terrainLv:			10, 
				isUndefeat:			false, 
				concurrentlyMaxHp:	30, 
				maxHitPoint:		30, 
				facilities:			GetFacilityList(20000),
				lastHealingDate: 	"2011-06-27 16:12:12",
				stageType :			2,
				castleLevel :		1
			));
			// Village 20001 is the only one of the seven created with isUndefeat set to true.
			villageList.Add ( new Village(
				villageId:			20001, 
				user:				new SimpleUser( 1000, "UserName" ),
				villageName:		"Castle5", 
				x:					0, 
				y:					1, 
				villageType:		0, 
				mainStrength:		30, 
				terrainType:		200, 
				terrainLv:			10, 
				isUndefeat:			true,
				concurrentlyMaxHp:	30, 
				maxHitPoint:		30, 
				facilities:			GetFacilityList(20001),
				lastHealingDate: 	"2011-06-27 16:12:12",
				stageType :			2,
				castleLevel :		1
			));
			// Village 30000 is the last one added. Each village gets its own facility list built
			// for its own id.
			villageList.Add ( new Village(
				villageId:			30000, 
				user:				new SimpleUser( 1000, "UserName" ),
				villageName:		"Castle6", 
				x:					0, 
				y:					1, 
				villageType:		0, 
				mainStrength:		30, 
				terrainType:		200, 
				terrainLv:			10, 
				isUndefeat:			false,
				concurrentlyMaxHp:	30, 
				maxHitPoint:		30, 
				facilities:			GetFacilityList(30000),
				lastHealingDate: 	"2011-06-27 16:12:12",
				stageType :			2,
				castleLevel :		1
			));
		}
		return villageList;
	}

	/// <summary>
	/// 聖戦拠点リスト
	/// </summary>
	/// <returns></returns>
	public List<WarVillage> GetWarVillageList() {
		// Cached after the first call. The three entries repeat the ids, names, coordinates and
		// strengths of the first three villages in GetVillageList.
		if ( warVillageList == null ) {
			warVillageList = new List<WarVillage>();
			warVillageList.Add ( new WarVillage(
				villageId:			10076, 
				villageName:		"城城城城城城城城城城城城", 
				x:					0, 
				y:					0, 
				villageType:		0, 
				mainStrength:		999999, 
				lastHealingDate: 	"2011-06-27 16:12:12"
			));
			warVillageList.Add ( new WarVillage(
				villageId:			10000, 
				villageName:		"Castle", 
				x:					13, 
				y:					14, 
				villageType:		0, 
				mainStrength:		40, 
				lastHealingDate:	"2011-06-27 16:12:12"
			));
			warVillageList.Add (new WarVillage(
				villageId: 			10001, 
				villageName:		"Castle2", 
				x:					-333, 
				y: 					-333, 
				villageType: 		0, 
				mainStrength: 		42, 
				lastHealingDate:	"2011-06-27 16:12:12"
			));
		}
		return warVillageList;
	}

	/// <summary>
	/// 施設リスト
	/// </summary>
	/// <returns></returns>
	public List<Facility> GetFacilityList( int villageId ) {
		// Unlike the other getters, this builds a new list on every call, so callers never share
		// it. It always holds 16 facilities, all tagged with the given villageId.
		List<Facility> facilityList = new List<Facility>();
		facilityList.Add( new Facility(
			villageId: villageId, 
			facilityType: 1, 
			mainStrength: 200,
			level: 22
		));
		facilityList.Add( new Facility(
			villageId: villageId, 
			facilityType: 3, 
			mainStrength: 206, 
			level: 19
		));
		facilityList.Add( new Facility(
			villageId: villageId, 
			facilityType: 5, 
			mainStrength: 207, 
			level: 1
		));
		facilityList.Add( new Facility(
			villageId: villageId, 
			facilityType: 6, 
			mainStrength: 206, 
			level: 20
		));
		facilityList.Add( new Facility(
			villageId: villageId, 
			facilityType: 7, 
			mainStrength: 207, 
			level: 15
		));
		facilityList.Add( new Facility(
			villageId: villageId, 
			facilityType: 8, 
			mainStrength: 240, 
			level: 1
		));
		facilityList.Add( new Facility(
			villageId: villageId, 
			facilityType: 10, 
			mainStrength: 207, 
			level: 1
		));
		facilityList.Add( new Facility(
			villageId: villageId, 
			facilityType: 11, 
			mainStrength: 130, 
			level: 0
		));
		// Levels vary by type, and several types are at level 0.
		facilityList.Add( new Facility(
			villageId: villageId, 
			facilityType: 12, 
			mainStrength: 217, 
			level: 1
		));
		facilityList.Add( new Facility(
			villageId: villageId, 
			facilityType: 13, 
			mainStrength: 110,
			level: 0
		));
		facilityList.Add( new Facility(
			villageId: villageId, 
			facilityType: 14, 
			mainStrength: 120, 
			level: 0
		));
		facilityList.Add( new Facility(
			villageId: villageId, 
			facilityType: 15, 
			mainStrength: 100, 
			level: 0
		));
		facilityList.Add( new Facility(
			villageId: villageId, 
			facilityType: 16, 
			mainStrength: 207, 
			level: 20
		));
		facilityList.Add( new Facility(
			villageId: villageId, 
			facilityType: 19,
			mainStrength: 207, 
			level: 1
		));
		facilityList.Add( new Facility(
			villageId: villageId, 
			facilityType: 20, 
			mainStrength: 207, 
			level: 1
		));
		facilityList.Add( new Facility(
			villageId: villageId, 
			facilityType: 22, 
			mainStrength: 207, 
			level: 1
		));
		return facilityList;
	}

	/// <summary>
	/// 聖戦同盟ブックマークリスト
	/// </summary>
	public List<BookmarkMap> GetWarAllianceBookmarks() {
		// Built once, with a single bookmark at (-10,-2).
		if ( warAllianceBookmarks == null ) {
			warAllianceBookmarks = new List<BookmarkMap>{
				new BookmarkMap(0, "同盟ブクマ", -10, -2, "ABCDE")
				};
		}
		return warAllianceBookmarks;
	}
	/// <summary>
	/// GetWarInfoMock
	/// </summary>
	public GetWarInfoResponse BeforeMatchGetWarInfoResponse;
	/// <summary>
	/// These response fields keep their default value until InitializeGetWarInfoMock assigns all
	/// six.
	/// </summary>
	public GetWarInfoResponse WarPreparationGetWarInfoResponse;
	public GetWarInfoResponse WarBeforeTheStartGetWarInfoResponse;
	public GetWarInfoResponse InWarGetWarInfoResponse;
	public GetWarInfoResponse AfterWarGetWarInfoResponse;
	public GetWarInfoResponse RewardReceivedGetWarInfoResponse;

	/// <summary>
	/// These times are set only by InitializeGetWarInfoMock and stay at default(DateTime) until
	/// then.
	/// </summary>
	public DateTime MatchingTime;
	public DateTime PreparationEndTime;
	public DateTime StartTime;
	public DateTime EndTime;
	
	public void InitializeGetWarInfoMock()
	{
		// Reads the WarConfig JSON, which must contain a "time" object holding the four offsets
		// below in seconds. A missing file makes LoadJsonData throw FileNotFoundException.
		var data = LoadJsonData( "WarConfig");
		// Each time is chained off the previous one. For example, offsets 60, 120, 30 and 600 give
		// matching at now+60s, preparation end at now+180s, start at now+210s and end at now+810s.
		this.MatchingTime           = DateTime.Now.AddSeconds( (int)data[ "time" ][ "matching_time" ] );
		this.PreparationEndTime     = this.MatchingTime.AddSeconds( (int)data[ "time" ][ "preparation_end_time" ] );
		this.StartTime              = this.PreparationEndTime.AddSeconds( (int)data[ "time" ][ "start_time" ] );
		this.EndTime                = this.StartTime.AddSeconds( (int)data[ "time" ][ "end_time" ] );
		
		// The user's alliance id is forced to 0 first, so the list below gets the user's alliance
		// as id 0 and its opponent as id 1.
		GameModel.Current.User.Alliance.AllianceId = 0;

		var allianceWarList = new List<AllianceWarInfo>()
		{
			new AllianceWarInfo(GameModel.Current.User.Alliance.AllianceId    , "同盟名123456789", 1, 1, 10000, 400, 100),
			new AllianceWarInfo(GameModel.Current.User.Alliance.AllianceId + 1, "同盟名234567891", 2, 2,  5000, 400, -100)
		};

		// The two rewards and the result below appear only in RewardReceivedGetWarInfoResponse.
		var memberRankReward = new RewardItem(null, 1, "3", 300, null, "クリスタル");
		var rankReward = new RewardItem(null, 5, "5", 500, null, "クリスタル");

		var warResult = new WarResult( "06/20",
			1,
			new PersonalWarScore( 999, 1, "D", true ),
			new PersonalWarScore( 999, 2, "C", false ),
			new PersonalWarScore( 99999, 3, "B", true ),
			"A", // 全ウェーブ討伐記録
			false
		);
		
		// マッチング前
		this.BeforeMatchGetWarInfoResponse = new GetWarInfoResponse() {
			WarState       = 0,
			AllianceWarList = new List<AllianceWarInfo>(),
			WarMatchingTime= this.MatchingTime.ToString(),
			WarPreparationEndTime = this.PreparationEndTime.ToString(),
			WarStartTime   = this.StartTime.ToString(),
			WarEndTime     = this.EndTime.ToString(),
			AllianceRankReward = default(Solleren.TSS.RPC.RewardItem),
			PersonalScoreReward = default(Solleren.TSS.RPC.RewardItem),
			MaxSetCardNum  =9,
			MaxVillageNum  = 8,
			DispatchCancellationLimitTime = 10,
			WarMatchingCondition = "[#ee0000]同盟員の24時間以内のログイン人数が10人未満の同盟は、聖戦に参加できません。詳細な参加条件についてはヘルプをご確認ください。",
			WarResult=null
		};

		// 聖戦準備中
		this.WarPreparationGetWarInfoResponse = new GetWarInfoResponse() {
			WarState       = 1,
			AllianceWarList = allianceWarList,
			WarStartTime   = this.StartTime.ToString(),
			WarPreparationEndTime = this.PreparationEndTime.ToString(),
			WarEndTime     = this.EndTime.ToString(),
			AllianceRankReward = default(Solleren.TSS.RPC.RewardItem),
			PersonalScoreReward = default(Solleren.TSS.RPC.RewardItem),
			MaxSetCardNum  =9,
			MaxVillageNum  = 8,
			DispatchCancellationLimitTime = 10,
			WarResult=null
		};
		

		// 戦闘開始前
		this.WarBeforeTheStartGetWarInfoResponse = new GetWarInfoResponse() {
			WarState       = 2,
			AllianceWarList = allianceWarList,
			WarStartTime   = this.StartTime.ToString(),
			WarPreparationEndTime= this.PreparationEndTime.ToString(),
			WarEndTime     = this.EndTime.ToString(),
			AllianceRankReward = default(Solleren.TSS.RPC.RewardItem),
			PersonalScoreReward = default(Solleren.TSS.RPC.RewardItem),
			MaxSetCardNum  =9,
			MaxVillageNum  = 8,
			DispatchCancellationLimitTime = 10,
			WarResult=null
		};

		// 聖戦中
		this.InWarGetWarInfoResponse = new GetWarInfoResponse() {
			WarState       = 3,
			AllianceWarList = allianceWarList,
			WarStartTime   = this.StartTime.ToString(),
			WarEndTime     = this.EndTime.ToString(),
			NextRankingUpdateDate = this.StartTime.ToString(),
			AllianceRankReward = default(Solleren.TSS.RPC.RewardItem),
			PersonalScoreReward = default(Solleren.TSS.RPC.RewardItem),
			MaxSetCardNum  =9,
			MaxVillageNum  = 8,
			DispatchCancellationLimitTime = 10,
			WarResult=null
		};

		// 聖戦終了後		
		this.AfterWarGetWarInfoResponse = new GetWarInfoResponse() {
			WarState       = 4,
			AllianceWarList = allianceWarList,
			WarStartTime   = null,
			WarEndTime     = null,
			WarMatchingTime= null,
			AllianceRankReward = default(Solleren.TSS.RPC.RewardItem),
			PersonalScoreReward = default(Solleren.TSS.RPC.RewardItem),
			MaxSetCardNum  =9,
			MaxVillageNum  = 8,
			DispatchCancellationLimitTime = 10,
			WarResult=null
		};

		// WarState 5 is the only phase that carries rewards and a war result; the phases before it
		// run from 0 to 4. All phases from 1 onward share the same allianceWarList object.
		this.RewardReceivedGetWarInfoResponse = new GetWarInfoResponse() {
			WarState       = 5,
			AllianceWarList = allianceWarList,
			WarStartTime   = null,
			WarEndTime     = null,
			WarMatchingTime= null,
			AllianceRankReward = memberRankReward,
			PersonalScoreReward = rankReward,
			MaxSetCardNum  =9,
			MaxVillageNum  = 8,
			DispatchCancellationLimitTime = 10,
			WarResult=warResult
		};

		// Only the preparation phase (WarState 1) is copied into the model; the other responses
		// are just stored in their fields. That response does not set WarMatchingTime or
		// WarMatchingCondition, so the model receives whatever GetWarInfoResponse holds for them
		// by default.
		var obj = this.WarPreparationGetWarInfoResponse;
		
		// The int state is cast straight to WarModel.WarStates, so the enum must have a member for
		// 1.
		GameModel.Current.War.WarState                        = (WarModel.WarStates)obj.WarState;
		GameModel.Current.War.AllianceWarList                 = obj.AllianceWarList;
		GameModel.Current.War.WarMatchingTime                 = obj.WarMatchingTime;
		GameModel.Current.War.WarMatchingCondition            = obj.WarMatchingCondition;
		GameModel.Current.War.WarStartTime                    = obj.WarStartTime;
		GameModel.Current.War.WarPreparationEndTime           = obj.WarPreparationEndTime;
		GameModel.Current.War.WarEndTime                      = obj.WarEndTime;
		GameModel.Current.War.AllianceRankReward              = obj.AllianceRankReward;
		GameModel.Current.War.PersonalScoreReward             = obj.PersonalScoreReward;
		// The response's MaxSetCardNum is written to the card-count limit of the war's card model.
		GameModel.Current.War.Card.MaxCardNum                 = obj.MaxSetCardNum;
		GameModel.Current.War.MaxVillageNum                   = obj.MaxVillageNum;
		GameModel.Current.War.DispatchCancellationLimitTime   = obj.DispatchCancellationLimitTime;
		GameModel.Current.War.WarResult                       = obj.WarResult;
	}
	
	/// <summary>
	/// GetStrifeInfoMock
	/// </summary>
	public GetStrifeInfoResponse BeforeEntryGetStrifeInfoResponse;
	public GetStrifeInfoResponse InEntryGetStrifeInfoResponse;
	public GetStrifeInfoResponse StrifePreparationGetStrifeInfoResponse;
	public GetStrifeInfoResponse StrifeBeforeTheStartGetStirfeInfoResponse;
	public GetStrifeInfoResponse InStrifeGetStrifeInfoResponse;
	public GetStrifeInfoResponse AfterStrifeGetStrifeInfoResponse;
	public GetStrifeInfoResponse RewardReceivedGetStrifeInfoResponse;

	public DateTime BeforeEntryTime;
	public DateTime InEntryTime;
	public DateTime StrifePreparationTime;
	public DateTime StrifeBeforeTheStart;
	public DateTime InStrifeTime;
	public DateTime AfterStrifeTime;
	public DateTime RewardReceivedForStrife;

	/// <summary>
	/// Sets seven timestamps 20 seconds apart, running from now+20s to now+140s. They are only
	/// stored in fields; the responses below take their times from warMatchTimeList instead.
	/// </summary>
	public void InitializeGetStrifeInfoMock()
	{
		this.BeforeEntryTime       = DateTime.Now.AddSeconds( 20 );
		this.InEntryTime           = this.BeforeEntryTime.AddSeconds( 20 );
		this.StrifePreparationTime = this.InEntryTime.AddSeconds( 20 );
		this.StrifeBeforeTheStart  = this.StrifePreparationTime.AddSeconds( 20 );
		this.InStrifeTime          = this.StrifeBeforeTheStart.AddSeconds( 20 );
		this.AfterStrifeTime       = this.InStrifeTime.AddSeconds( 20 );
		this.RewardReceivedForStrife=this.AfterStrifeTime.AddSeconds( 20 );

		// The user's alliance id is reset to 0, just as in InitializeGetWarInfoMock.
		GameModel.Current.User.Alliance.AllianceId = 0;

		// Two teams, with 1000 as the user's team and 1001 as the opponent.
		var strifeTeamList = new List<StrifeTeamInfo>()
		{
			new StrifeTeamInfo( 1000, "Own", 1500, true, 12000,  null),
			new StrifeTeamInfo( 1001, "Opponent", 2000, false, 6000, null)
		};

		var strifeUserInfo = new StrifeUserInfo( 15, 1500, 100);

		var warInfo = new WarInfo(9, 5, 30, 30, "1.0.0");

		// Builds the current match from entries 2, 1, 3 and 4 of warMatchTimeList. This lists
		// entry 2 before entry 1, so the constructor's argument order decides which slot gets the
		// earlier time.
		var currentWarMatchInfo = new CurrentWarMatchInfo(5, 1001, strifeTeamList, warMatchTimeList[2].ToString(), null, warMatchTimeList[1].ToString(), warMatchTimeList[3].ToString(), warMatchTimeList[4].ToString(), null, null);

			// Four matches, each 15 minutes long, starting at entries 0 to 3 of warMatchTimeList
			// and numbered 1000 to 1003. Entries 4 and 5 start no match.
			var warMatches = new List<WarMatch>();
			warMatches.Add( new WarMatch( warMatchTimeList[0].ToString(), (warMatchTimeList[0].AddMinutes(15)).ToString(), 1000, false));
			warMatches.Add( new WarMatch( warMatchTimeList[1].ToString(), (warMatchTimeList[1].AddMinutes(15)).ToString(), 1001, false));
			warMatches.Add( new WarMatch( warMatchTimeList[2].ToString(), (warMatchTimeList[2].AddMinutes(15)).ToString(), 1002, false));
			warMatches.Add( new WarMatch( warMatchTimeList[3].ToString(), (warMatchTimeList[3].AddMinutes(15)).ToString(), 1003, false));
		
		var warMatchesObj        = warMatches;
		var memberRankReward    = new RewardItem(null, 7, "3", 300, null, "クリスタル");
		var rankReward          = new RewardItem(null, 8, "5", 500, null, "クリスタル");
		
		var warResult = new WarResult( "06/20",
			1,
			new PersonalWarScore( 999, 1, "D", true ),
			new PersonalWarScore( 999, 2, "C", false ),
			new PersonalWarScore( 99999, 3, "B", true ),
			"A", // 全ウェーブ討伐記録
			false
		);

		// The seven strife responses share the same user, info, match and list objects by
		// reference, so changing one of them, such as the match list, changes it in every phase.
		this.BeforeEntryGetStrifeInfoResponse = new GetStrifeInfoResponse() {
			StrifeUser              =   strifeUserInfo,
			StrifeInfo				=   warInfo,
			CurrentWarMatch			=   null,
			WarMatches				=   warMatchesObj,
			TeamRankReward			=   default(RewardItem),
			PersonalScoreReward		=   default(RewardItem),
			WarResult				=   null
		};

		// Like the before-entry response, the entry phase has no current match.
		this.InEntryGetStrifeInfoResponse = new GetStrifeInfoResponse() {
			StrifeUser              =   strifeUserInfo,
			StrifeInfo				=   warInfo,
			CurrentWarMatch			=   null,
			WarMatches              =   warMatchesObj,
			TeamRankReward			=   default(RewardItem),
			PersonalScoreReward		=   default(RewardItem),
			WarResult				=   null
		};
		
		// From the preparation phase onward, every response carries currentWarMatchInfo.
		this.StrifePreparationGetStrifeInfoResponse = new GetStrifeInfoResponse() {
			StrifeUser              =   strifeUserInfo,
			StrifeInfo				=   warInfo,
			CurrentWarMatch			=   currentWarMatchInfo,
			WarMatches              =   warMatchesObj,
			TeamRankReward			=   default(RewardItem),
			PersonalScoreReward		=   default(RewardItem),
			WarResult				=   null
		};

		this.StrifeBeforeTheStartGetStirfeInfoResponse = new GetStrifeInfoResponse() {
			StrifeUser              =   strifeUserInfo,
			StrifeInfo				=   warInfo,
			CurrentWarMatch			=   currentWarMatchInfo,
			WarMatches              =   warMatchesObj,
			TeamRankReward			=   default(RewardItem),
			PersonalScoreReward		=   default(RewardItem),
			WarResult				=   null
		};
		
		this.InStrifeGetStrifeInfoResponse = new GetStrifeInfoResponse() {
			StrifeUser              =   strifeUserInfo,
			StrifeInfo				=   warInfo,
			CurrentWarMatch			=   currentWarMatchInfo,
			WarMatches              =   warMatchesObj,
			TeamRankReward			=   default(RewardItem),
			PersonalScoreReward		=   default(RewardItem),
			WarResult				=   null
		};
		
		this.AfterStrifeGetStrifeInfoResponse = new GetStrifeInfoResponse() {
			StrifeUser              =   strifeUserInfo,
			StrifeInfo				=   warInfo,
			CurrentWarMatch			=   currentWarMatchInfo,
			WarMatches              =   warMatchesObj,
			TeamRankReward			=   default(RewardItem),
			PersonalScoreReward		=   default(RewardItem),
			WarResult				=   null
		};
		
		// This is the only strife phase with rewards and a war result set.
		this.RewardReceivedGetStrifeInfoResponse = new GetStrifeInfoResponse() {
			StrifeUser              =   strifeUserInfo,
			StrifeInfo				=   warInfo,
			CurrentWarMatch			=   currentWarMatchInfo,
			WarMatches              =   warMatchesObj,
			TeamRankReward			=   memberRankReward,
			PersonalScoreReward		=   rankReward,
			WarResult				=   warResult
		};

		// Only the preparation phase is copied into GameModel.Current.Strife, just as the war mock
		// applies only its preparation phase.
		var obj = this.StrifePreparationGetStrifeInfoResponse;
		GameModel.Current.Strife.StrifeUserInfo = obj.StrifeUser;
		GameModel.Current.Strife.StrifeInfo = obj.StrifeInfo;
		GameModel.Current.Strife.CurrentWarMatchInfo = obj.CurrentWarMatch;
		GameModel.Current.Strife.WarMatches = obj.WarMatches;
		GameModel.Current.Strife.TeamRankReward = obj.TeamRankReward;
		GameModel.Current.Strife.PersonalScoreReward = obj.PersonalScoreReward;
		GameModel.Current.Strife.WarResult = obj.WarResult;
	}
    /// <summary>
    /// Data位置指定なしの取得メソッド
    /// </summary>
    /// <typeparam name="T">集合を取得する型</typeparam>
    /// <returns></returns>
    public static T MockData<T>() where T : IJsonLoadable<T>, new()
    {
        // The file name is the type name with "Response" removed; for example, GetWarInfoResponse
        // reads GetWarInfo.json.
        return MockData<T>(GetNameByType<T>());
    }

    /// <summary>
    /// Data位置指定なしの取得メソッド
    /// </summary>
    /// <typeparam name="T">集合を取得する型</typeparam>
    /// <returns></returns>
    public static List<T> MockDataList<T>() where T : IJsonLoadable<T>, new()
    {
        // Adds "List" to the derived name; for example, CardCharacter reads
        // CardCharacterList.json.
        return MockDataList<T>(GetNameByType<T>() + "List");
    }

    /// <summary>
    /// 指定位置での取得処理
    /// </summary>
    /// <typeparam name="T">取得する型</typeparam>
    /// <param name="name">データ名</param>
    /// <returns></returns>
    public static T MockData<T>(string name) where T : IJsonLoadable<T>, new()
    {
        JsonData jsonData = LoadJsonData(name);

        // Returns whatever LoadJson returns, which need not be the instance created by new T().
        return new T().LoadJson(jsonData);
    }

    /// <summary>
    /// Loads the named data file as a JSON array, one T per element.
    /// </summary>
    public static List<T> MockDataList<T>(string name) where T : IJsonLoadable<T>, new()
    {
        JsonData jsonData = LoadJsonData(name);
        List<T> list = new List<T>();
        // The loaded data is indexed as an array. An empty array gives an empty list.
        for (int i = 0; i < jsonData.Count; i++)
        {
            list.Add(CreateFromJson<T>(jsonData[i]));
        }
        return list;
    }

    public static JsonData LoadJsonData(string name)
    {
        // The .local.json path is checked first, so a local file overrides the normal one with the
        // same name.
        string[] pathList = { "{0}/MockData/{1}.local.json", "{0}/MockData/{1}.json" };
        // Mockのローカル設定と通常設定読み込み
        foreach (var stPath in pathList)
        {
            // Paths are rooted at Unity's Application.dataPath, followed by the MockData folder.
            string path = string.Format(stPath, UnityEngine.Application.dataPath, name);

            // The first path that exists wins, and the plain file is not read when a local file
            // exists.
            if (File.Exists(path))
                using (StreamReader file = new StreamReader(path))
            {
                // The whole file is parsed into JsonData, and the using block disposes the reader
                // as the method returns.
                return JsonMapper.ToObject(file.ReadToEnd());
            }
        }

        // Reached only when neither file exists.
        throw new FileNotFoundException("Mock file not found: " + name);
    }

    private static string GetNameByType<T>()
    {
        string name = typeof(T).Name;
        // Replace removes every occurrence of "Response", not just a trailing one; for example,
        // "ResponseLogResponse" becomes "Log".
        return name.Replace("Response", string.Empty);
    }

    private static T CreateFromJson<T>(JsonData jsonData) where T : IJsonLoadable<T>, new()
    {
        // Same construction as MockData<T>(string), applied to one array element at a time.
        return new T().LoadJson(jsonData);
    }

}
