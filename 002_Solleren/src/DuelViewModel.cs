/*
 * Static helpers that turn duel data into texture UV rects and localized rank names. Rank icons
 * come from a grid sheet, rank-up and rank-down battle sprites come from two fixed rects, and
 * names come from a 33-entry term table indexed by rank minus one.
 */
using Solleren.TSS.Models;

public class DuelViewModel {
	private static readonly UnityEngine.Rect rankUpBattleSpriteUVs = new UnityEngine.Rect( 0.5488281f, 0.001953125f, 0.44921875f, 0.115234375f );
	private static readonly UnityEngine.Rect rankDownBattleSpriteUVs = new UnityEngine.Rect( 0.5488281f, 0.119140625f, 0.44921875f, 0.115234375f );

	// 報酬があるデュエルのランクの上限
	private static int rewardMaxNormalRank = 20;

	/// <summary>
	/// Grade 1 is the top-left cell of a 5 by 7 grid (950 / 190 columns, 672 / 96 rows), laid out
	/// row by row. For example grade 7 gives index 6, which is column 1, row 1, so the rect starts
	/// at (0.2, 0.142857) and is one cell in size.
	/// </summary>
	public static UnityEngine.Rect GetDuelRankIconUVs( int grade ) {
		int gradeNum = grade - 1;
		float tX = (float)((gradeNum % 5) * 190) / 950.0f; // 190:アイコン幅
		float tY = (float)((gradeNum / 5) * 96) / 672.0f; // 96:アイコン高
		float du = 0.2f; // 幅 * 190/950
		float dv = 0.14285715f; // 高 * 96/672
		return new UnityEngine.Rect( tX, tY, du, dv );
	}

	/// <summary>
	/// Returns the rank-up or rank-down rect; a null or any other battle type returns a default
	/// Rect.
	/// </summary>
	public static UnityEngine.Rect GetRankBattleSpriteUVs( int? type ) {
		var r = new UnityEngine.Rect();
		if( type != null ) {
			switch( (Solleren.TSS.RPC.DuelUser.BattleTypeId)type ) {
			case Solleren.TSS.RPC.DuelUser.BattleTypeId.RankUp:
				r = rankUpBattleSpriteUVs;
				break;
			case Solleren.TSS.RPC.DuelUser.BattleTypeId.RankDown:
				r = rankDownBattleSpriteUVs;
				break;
			}
		}
		return r;
	}

	/// <summary>
	/// デュエルランクの名前取得用配列
	/// </summary>
	/// <returns>The duel rank strings.</returns>
	private static string[] GetDuelRankStrings() {
		// A new array is built on each call, so the terms are read at call time.
		return new string[] {
			TermDefinition.Instance.DuelRank001, TermDefinition.Instance.DuelRank002, TermDefinition.Instance.DuelRank003, TermDefinition.Instance.DuelRank004, TermDefinition.Instance.DuelRank005,
			TermDefinition.Instance.DuelRank006, TermDefinition.Instance.DuelRank007, TermDefinition.Instance.DuelRank008, TermDefinition.Instance.DuelRank009, TermDefinition.Instance.DuelRank010,
			TermDefinition.Instance.DuelRank011, TermDefinition.Instance.DuelRank012, TermDefinition.Instance.DuelRank013, TermDefinition.Instance.DuelRank014, TermDefinition.Instance.DuelRank015,
			TermDefinition.Instance.DuelRank016, TermDefinition.Instance.DuelRank017, TermDefinition.Instance.DuelRank018, TermDefinition.Instance.DuelRank019, TermDefinition.Instance.DuelRank020,
			TermDefinition.Instance.DuelRank021, TermDefinition.Instance.DuelRank022, TermDefinition.Instance.DuelRank023, TermDefinition.Instance.DuelRank024, TermDefinition.Instance.DuelRank025,
			TermDefinition.Instance.DuelRank026, TermDefinition.Instance.DuelRank027, TermDefinition.Instance.DuelRank028, TermDefinition.Instance.DuelRank029, TermDefinition.Instance.DuelRank030,
			TermDefinition.Instance.DuelRank031, TermDefinition.Instance.DuelRank032, TermDefinition.Instance.DuelRank033,
		};
	}

	/// <summary>
	/// 報酬対象のデュエルランク取得
	/// </summary>
	/// <returns>The reward duel rank string.</returns>
	public static string GetRewardDuelRankString() {
		// Reads the reward grade from the global duel model, not from a parameter. Null gives an
		// empty string, grades 1 to rewardMaxNormalRank (20) give the rank name, and anything else
		// gives "???"; for example grade 21 maps to index 20 and returns "???".
		string returnRankName = string.Empty;
		int? rewardRank = GameModel.Current.Duel.RewardGrade;
		if( rewardRank != null ) {
			int rankIndex = (int)rewardRank - 1;
			// ランクの数が範囲内か見て、範囲外なら???
			if (0 <= rankIndex && rankIndex < rewardMaxNormalRank) {
				returnRankName = GetDuelRankStrings()[rankIndex];
			} else {
				returnRankName = "???";
			}
		}
		return returnRankName;
	}

	/// <summary>
	/// 指定デュエルランク名称取得
	/// </summary>
	/// <param name="duelRank">Duel rank.</param>
	public static string GetDuelRankString( int duelRank ) {
		// Valid ranks run from 1 to the table length (33); 0, negative values and larger values
		// return "???".
		string returnRankName = "???";
		int rankIndex = duelRank - 1;
		if (0 <= rankIndex && rankIndex < GetDuelRankStrings().Length) {
			returnRankName = GetDuelRankStrings()[duelRank - 1];
		}
		return returnRankName;
	}
}
