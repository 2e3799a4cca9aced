using System.Linq;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// 施設建造判定: works out for the facility detail panel what can be done with a facility (or an
/// empty plot): a free or a charged (CP) build, a rebuild into the master's RebuildFacilityId, or
/// nothing because of the max level, the max count of the rebuild target or a removal under way.
/// </summary>
public class FacilityBuildHelper
{
	/// <summary>
	/// Build works a village runs without paying; a build beyond them needs the charge item that
	/// adds a build queue (ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_QUEUE).
	/// </summary>
	private const int FREE_BUILD_QUEUE_COUNT = 1;

	public enum BuildStates
	{
		CanChargeBuild,
		CanFreeBuild,
		IsLevelMax,
		IsBuildCountMax,
		IsDestroying,
	}

	#region Properties
	public BuildStates BuildState { get; private set; }

	public FacilityMaster CurrentFacilityMaster { get; private set; }

	/// <summary>
	/// Null for an empty plot.
	/// </summary>
	public Facility CurrentFacility { get; private set; }

	/// <summary>
	/// Level of the facility once its queued level ups are done; 0 for an empty plot.
	/// </summary>
	public int CurrentLevel { get; private set; }

	/// <summary>
	/// No build work is queued in the village, so this one starts at once.
	/// </summary>
	public bool IsFirstBuild { get; private set; }

	/// <summary>
	/// The facility itself is being built.
	/// </summary>
	public bool IsCurrentBuilding { get; private set; }

	/// <summary>
	/// The facility is at its max level and can be rebuilt into RebuildFacilityMaster.
	/// </summary>
	public bool CanRebuild { get; private set; }

	public FacilityMaster RebuildFacilityMaster { get; private set; }

	/// <summary>
	/// Level 1 of the rebuild target, which a rebuild builds.
	/// </summary>
	public FacilityLevelMaster RebuildFacilityLevelMaster { get; private set; }

	public bool CanBuildFacility
	{
		get { return BuildState == BuildStates.CanFreeBuild || BuildState == BuildStates.CanChargeBuild; }
	}
	#endregion

	public FacilityBuildHelper()
	{
		Init();
	}

	public void Init()
	{
		BuildState = BuildStates.CanFreeBuild;
		CurrentFacilityMaster = null;
		CurrentFacility = null;
		CurrentLevel = 0;
		IsFirstBuild = false;
		IsCurrentBuilding = false;
		CanRebuild = false;
		RebuildFacilityMaster = null;
		RebuildFacilityLevelMaster = null;
	}

	/// <summary>
	/// Works out the state for the facility (null for an empty plot of the current village) of the
	/// given master.
	/// </summary>
	public void CheckCanBuild(Facility facility, FacilityMaster master)
	{
		Init();
		var game = GameModel.Current;
		var queue = game.City.FacilityQueue;
		CurrentFacility = facility;
		CurrentFacilityMaster = master;

		int villageId = facility != null ? facility.VillageId : game.WorldMap.Village.CurrentVillageId;
		CurrentLevel = facility != null ? queue.GetCurrentLevel(facility.VillageId, facility.PanelId) : 0;
		IsFirstBuild = !queue.CheckBuildingByVillageId(villageId);
		IsCurrentBuilding = facility != null && (facility.IsBuilding || queue.CheckBuilding(facility.VillageId, facility.PanelId));

		bool isLevelMax = facility != null && CurrentLevel >= master.MaxLevel;
		if (isLevelMax && master.RebuildFacilityId.HasValue)
		{
			RebuildFacilityMaster = game.Master.GetFacilityMaster(master.RebuildFacilityId.Value);
			if (RebuildFacilityMaster != null)
			{
				RebuildFacilityLevelMaster = RebuildFacilityMaster.GetFacilityLevelMaster(1);
			}
		}
		bool isRebuildCountMax = RebuildFacilityMaster != null && IsMaxCount(RebuildFacilityMaster, villageId);
		CanRebuild = RebuildFacilityMaster != null && RebuildFacilityLevelMaster != null && !isRebuildCountMax;

		if (isLevelMax && isRebuildCountMax)
		{
			BuildState = BuildStates.IsBuildCountMax;
		}
		else if (isLevelMax && !CanRebuild)
		{
			BuildState = BuildStates.IsLevelMax;
		}
		else if (facility != null && queue.CheckDestroying(facility.VillageId, facility.PanelId))
		{
			BuildState = BuildStates.IsDestroying;
		}
		else if (queue.GetBuildItem(villageId).Count < FREE_BUILD_QUEUE_COUNT)
		{
			BuildState = BuildStates.CanFreeBuild;
		}
		else
		{
			BuildState = BuildStates.CanChargeBuild;
		}
	}

	/// <summary>
	/// Whether the resources cover the cost of the next build (the rebuild target's level 1 for a
	/// rebuild); false when there is no next level.
	/// </summary>
	public bool CheckSufficiency(ResourceStatus resource)
	{
		FacilityLevelMaster next = CanRebuild
			? RebuildFacilityLevelMaster
			: (CurrentFacilityMaster == null ? null : CurrentFacilityMaster.GetFacilityLevelMaster(CurrentLevel + 1));
		if (next == null || next.BuildCost == null || resource == null)
		{
			return false;
		}
		return resource.CheckSufficiency(GameModel.Current.Now, next.BuildCost.Mana, next.BuildCost.Money, next.BuildCost.Crystal);
	}

	/// <summary>
	/// The village already holds MaxCount facilities of the master (or of its group). Counted here,
	/// because FacilityMaster keeps no count for facilities that others are rebuilt into.
	/// </summary>
	private static bool IsMaxCount(FacilityMaster master, int villageId)
	{
		var village = GameModel.Current.WorldMap.Village.Villages.GetById<Village>(villageId);
		if (village == null || village.Facility == null)
		{
			return false;
		}
		var count = village.Facility.Count(f =>
		{
			if (master.GroupId == null)
			{
				return f.FacilityId == master.FacilityId;
			}
			var m = GameModel.Current.Master.GetFacilityMaster(f.FacilityId);
			return m != null && m.GroupId == master.GroupId;
		});
		return count > 0 && count >= master.MaxCount;
	}
}
