/// <summary>
/// Holds what a page needs to know before it opens: nullable ids and flags, a map tile position,
/// and which ranking, report or record page to show. The string constants name unit tabs and unit
/// modes. A new instance starts with no selection.
/// </summary>
public class HtmlUseData {

    public const string TabUnitAttack = "attack";
    public const string TabUnitMove = "move";
    public const string TabUnitReturn = "return";
    public const string TabUnitDefense = "defense";
    public const string ModeUnitOwn = "own";
    public const string ModeUnitAlliance = "alliance";
    public const string ModeUnitEnemy = "enemy";

    public PageState OpenPageState;

    public HtmlUseData() {
        SelectAllianceId = null;
        ProfileId = null;
        DuelId = null;
        ShowLeagueDuel = null;
        ShowPresentHistry = null;
        DungeonIdForReward = null;
        // MapTilePos starts as an empty string rather than null. VillageIdByManageTerritory is not
        // set here, so it keeps its default of null.
        MapTilePos = string.Empty;
        OpenPageState = PageState.None;
    }

    public int? SelectAllianceId {
        get;
        set;
    }

    public int? ProfileId {
        get;
        set;
    }

    public int? VillageIdByManageTerritory {
        get;
        set;
    }

    public int? DuelId {
        get;
        set;
    }

    public bool? ShowPresentHistry {
        get;
        set;
    }

    public int? DungeonIdForReward {
        get;
        set;
    }

    public bool? ShowLeagueDuel {
        get;
        set;
    }

    public string MapTilePos {
        get;
        set;
    }

    /// <summary>
    /// The numbering is explicit, from 0 to 8. None is 0, so it is also what an unassigned
    /// PageState field holds.
    /// </summary>
    public enum PageState {
        None = 0,
        DuelRanking = 1,
        LeagueDuelRanking = 2,
        WarPersonalRanking = 3,
        WarAllianceRanking = 4,
        WarReport = 5,
        AllianceTileReport = 6,
        WarPersonalRecord = 7,
        WarAllianceRecord = 8,
    }
}
