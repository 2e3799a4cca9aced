/*
 * Represents one alliance offered to the player, with its member count, capacity and description,
 * plus a join-request flag kept only on the instance. Parsing goes through JsonExtensions.Create
 * and writing through ToString, as in the other RPC models.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;
namespace Solleren.TSS.RPC
{
    // recommended_alliance
    public class RecommendedAlliance : IJsonLoadable<RecommendedAlliance>
    {
        #region Constructor
        public RecommendedAlliance()
        {
        }
        /// <summary>
        /// IsJoinRequested is not among the parameters, so an instance built here starts with it
        /// false.
        /// </summary>
        public RecommendedAlliance(Alliance alliance, int member, int maxMember, string description)
        {
            Alliance = alliance;
            Member = member;
            MaxMember = maxMember;
            Description = description;
        }
        #endregion

        #region Properties
        #endregion

        #region Instance Properties
        /// <summary>
        /// Left out of ToString, so text written from an instance never carries this flag.
        /// </summary>
        public bool IsJoinRequested { get; set; }
        public Alliance Alliance { get; set; }
        public int Member { get; set; }
        public int MaxMember { get; set; }
        public string Description { get; set; }
        #endregion

        #region Instance Methods
        /// <summary>
        /// Emits alliance, member, max_member and description. Alliance goes through its own
        /// ToJson.
        /// </summary>
        public override string ToString()
        {
            var items = new string[] { 
                "\"alliance\":" + Alliance.ToJson(),
                "\"member\":" + Member.ToJson(),
                "\"max_member\":" + MaxMember.ToJson(),
                "\"description\":" + Description.ToJson(),
            }
            ;
            return "{" + string.Join(",", items) + "}";
        }
        #endregion

        #region IJsonLoadable メンバ

        /// <summary>
        /// Returns Parse(json). This instance is not modified.
        /// </summary>
        public RecommendedAlliance LoadJson(JsonData json)
        {
            return Parse(json);
        }

        #endregion

        #region Static Methods
        public static RecommendedAlliance Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static RecommendedAlliance Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (RecommendedAlliance)null);
        }
        public static List<RecommendedAlliance> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<RecommendedAlliance>)null);
        }
        #endregion
    }
}
