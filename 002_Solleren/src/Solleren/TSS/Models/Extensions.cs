using LitJson.Solleren;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
    /// <summary>
    /// 汎用メソッド拡張クラス。
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// FacilityMasterから指定したレベル以下の累積人口を返却。
        /// </summary>
        /// <param name="master"></param>
        /// <param name="level"></param>
        public static int GetTotalPopulation(this FacilityMaster master, int level)
        {
            // Levels are summed regardless of their order in FacilityLevelMst.
            var totalPopulation = 0;
            // Worked number: levels 1, 2 and 3 with populations 10, 20 and 30 and level 2 give 30.
            foreach (var flm in master.FacilityLevelMst)
            {
                // 現レベル以下のレベルを人口に加算
                if (flm.Level <= level)
                    totalPopulation += flm.Population;
            }
            // Returns 0 when no level is at or below the given one.
            return totalPopulation;
        }

        /// <summary>
        /// FacilityMasterから指定したレベルのFacilityLevelMasterを返却。
        /// </summary>
        /// <param name="master"></param>
        /// <param name="level"></param>
        public static FacilityLevelMaster GetFacilityLevelMaster(this FacilityMaster master, int level)
        {
            // Returns the first match, so a duplicated level yields its earliest entry.
            foreach (var flm in master.FacilityLevelMst)
            {
                if (flm.Level == level)
                    return flm;
            }
            // Callers must handle null when the level does not exist.
            return null;
        }

        /// <summary>
        /// Whether a SollerenPlay answer was parsed and carries no error code; an answer that could
        /// not be parsed (null) counts as an error.
        /// </summary>
        public static bool IsEmptyErrorCode(this JsonData json)
        {
            if (json == null)
                return false;
            var code = json.GetValueOrDefault("error-code");
            return code == null || string.IsNullOrEmpty(code.ToString());
        }
    }
}
