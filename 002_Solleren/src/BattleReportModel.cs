/*
 * Fetches a battle report by id: the API task is started on the game's task runner and the same
 * task is returned so the caller can read its result.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

public class BattleReportModel : ModelBase
{
	public enum Stand
	{
		Ally,
		Enemy
	}

	public enum EffectType
	{
		Attack,
		Positive,
		Negative
	}

	public enum HitStatus
	{
		Miss,
		Hit,
		Critical
	}

	public BattleReportModel(GameModel game) : base(game)
	{
	}

	public Task<GetBattleReportResponse> GetBattleReport(int reportId)
	{
		Task<GetBattleReportResponse> task = base.Game.Api.GetBattleReportAsync(reportId);
		base.Game.StartTask(task);
		return task;
	}
}
