/*
 * Holds one league's duel state for a team (record, rank, members, reward and the per-rarity
 * collabo bonus list) and converts it to and from JSON. Values come in through the full
 * constructor or the static Parse methods, which hand LitJson data to JsonExtensions.Create.
 * ToString writes the values back out with snake_case keys. The two collabo members have no logic
 * of their own: they pass CardRarityCollaboPointBonusList to GameModel.Current.Collabo, so their
 * answers depend on that shared model at call time.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;
using Solleren.TSS.Models;

namespace Solleren.TSS.RPC
{
    // league_duel
    public class LeagueDuel : IJsonLoadable<LeagueDuel>
    {
        public LeagueDuel() { }
        public LeagueDuel(int leagueId, string leagueTitle, string leaguePeriod, string teamName, string nextDuelTime, int recordWin, int recordLose, int remainMatchCount, int teamRank, List<TeamMember> teamMembers, RewardItem leagueReward, List<CardRarityCollaboPointBonus> cardRarityCollaboPointBonusList)
        {
            LeagueId = leagueId;
            LeagueTitle = leagueTitle;
            LeaguePeriod = leaguePeriod;
            TeamName = teamName;
            NextDuelTime = nextDuelTime;
            RecordWin = recordWin;
            RecordLose = recordLose;
            RemainMatchCount = remainMatchCount;
            TeamRank = teamRank;
            TeamMembers = teamMembers;
            LeagueReward = leagueReward;
            CardRarityCollaboPointBonusList = cardRarityCollaboPointBonusList;
        }

        /// <summary>
        /// Evaluated on every read and never cached, so it reflects whatever bonus list is assigned
        /// at that moment.
        /// </summary>
        public bool IsCollaboBonusEnabled
        {
            get
            {
                return GameModel.Current.Collabo.IsCollaboBonusEnabled( CardRarityCollaboPointBonusList );
            }
        }

        /// <summary>
        /// Entries of cardIds may be null. The array is passed on unchanged together with this
        /// duel's bonus list, and the percentage comes entirely from the collabo model.
        /// </summary>
        public int GetCollaboBunusPercent( int?[] cardIds )
        {
            return GameModel.Current.Collabo.GetCollboBonusPercent( cardIds, CardRarityCollaboPointBonusList );
        }

        public int LeagueId { get; set; }
        public string LeagueTitle { get; set; }
        public string LeaguePeriod { get; set; }
        public string TeamName { get; set; }
        public string NextDuelTime { get; set; }
        public int RecordWin { get; set; }
        public int RecordLose { get; set; }
        public int RemainMatchCount { get; set; }
        public int TeamRank { get; set; }
        public List<TeamMember> TeamMembers { get; set; }
        public RewardItem LeagueReward { get; set; }
        public List<CardRarityCollaboPointBonus> CardRarityCollaboPointBonusList { get; set; }

        /// <summary>
        /// Builds the JSON by hand: each entry is a quoted key plus the ToJson of its value, and
        /// the entries are joined with commas inside braces. LeagueReward and the bonus list become
        /// the literal null when unset.
        /// </summary>
        public override string ToString()
        {
            var items = new string[] { 
                "\"league_id\":" + LeagueId.ToJson(),
                "\"league_title\":" + LeagueTitle.ToJson(),
                "\"league_period\":" + LeaguePeriod.ToJson(),
                "\"team_name\":" + TeamName.ToJson(),
                "\"next_duel_time\":" + NextDuelTime.ToJson(),
                "\"record_win\":" + RecordWin.ToJson(),
                "\"record_lose\":" + RecordLose.ToJson(),
                "\"remain_match_count\":" + RemainMatchCount.ToJson(),
                "\"team_rank\":" + TeamRank.ToJson(),
                "\"team_members\":["+string.Join(",", TeamMembers.Select(i => i.ToJson()).ToArray())+"]",
                "\"league_reward\":" + (LeagueReward != null ? LeagueReward.ToJson() : "null"),
                "\"card_rarity_collabo_point_bonus_list\":" + (CardRarityCollaboPointBonusList != null ? "["+string.Join(",", CardRarityCollaboPointBonusList.Select( i => i.ToJson()).ToArray())+"]" : "null"),
            }
            ;
            return "{" + string.Join(",", items) + "}";
        }

        #region IJsonLoadable メンバ

        /// <summary>
        /// Ignores this instance's values and returns a fresh object parsed from json, so callers
        /// must use the return value.
        /// </summary>
        public LeagueDuel LoadJson(JsonData json)
        {
            return Parse(json);
        }

        #endregion

        #region Static Methods
        public static LeagueDuel Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static LeagueDuel Parse(JsonData jsonData)
        {
            // The cast null only carries the target type into the call.
            return JsonExtensions.Create(jsonData, (LeagueDuel)null);
        }
        public static List<LeagueDuel> ParseList(string json)
        {
            // Same path as Parse, but the cast null asks for a List of LeagueDuel, so the JSON is
            // expected to be an array.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<LeagueDuel>)null);
        }
        #endregion
    }
}
