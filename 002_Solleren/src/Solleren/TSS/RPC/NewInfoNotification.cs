/*
 * Carries a set of notification counters and flags and converts them to and from JSON. Incoming
 * text becomes JsonData through JsonMapper.ToObject, then Create builds the object; LoadJson and
 * ParseList reach that same call. ToString writes the ten properties as one JSON object in the
 * order its array lists them.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class NewInfoNotification : IJsonLoadable<NewInfoNotification>
    {
        public NewInfoNotification()
        {
        }

        /// <summary>
        /// Assigns each argument to the property of the same name; no value is checked or changed
        /// on the way.
        /// </summary>
        public NewInfoNotification(bool enemyMe, bool enemyLeader, bool enemyExecutive, int mail, int report, int baseCapture, int reloadTime, int presents, bool? hasPictureBoxReward, bool hasRemovedTerritoryByAlliancePost)
        {
            EnemyMe = enemyMe;
            EnemyLeader = enemyLeader;
            EnemyExecutive = enemyExecutive;
            Mail = mail;
            Report = report;
            BaseCapture = baseCapture;
            ReloadTime = reloadTime;
            Presents = presents;
            HasPictureBoxReward = hasPictureBoxReward;
            HasRemovedTerritoryByAlliancePost = hasRemovedTerritoryByAlliancePost;
        }

        public bool EnemyMe { get; set; }
        public bool EnemyLeader { get; set; }
        public bool EnemyExecutive { get; set; }
        public int Mail { get; set; }
        public int Report { get; set; }
        public int BaseCapture { get; set; }
        public int ReloadTime { get; set; }
        public int Presents { get; set; }
        /// <summary>
        /// HasPictureBoxReward is the only nullable field, so it can hold no value while the other
        /// flags are always true or false.
        /// </summary>
        public bool? HasPictureBoxReward { get; set; }
        public bool HasRemovedTerritoryByAlliancePost { get; set; }

        public override string ToString()
        {
            // Keys are spelled out by hand, so a renamed property keeps its old JSON key unless
            // this list is changed with it.
            string[] strList = {
                "\"enemy_me\":" + EnemyMe.ToJson(),
                "\"enemy_leader\":" + EnemyLeader.ToJson(),
                "\"enemy_executive\":" + EnemyExecutive.ToJson(),
                "\"mail\":" + Mail.ToJson(),
                "\"report\":" + Report.ToJson(),
                "\"base_capture\":" + BaseCapture.ToJson(),
                "\"reload_time\":" + ReloadTime.ToJson(),
                "\"presents\":" + Presents.ToJson(),
                "\"has_picture_box_reward\":" + HasPictureBoxReward.ToJson(),
                "\"has_removed_territory_by_alliance_post\":" + HasRemovedTerritoryByAlliancePost.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        /// <summary>
        /// Builds and returns a new instance from json and leaves this one untouched.
        /// </summary>
        public NewInfoNotification LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static NewInfoNotification Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static NewInfoNotification Parse(JsonData jsonData)
        {
            return jsonData.Create((NewInfoNotification)null);
        }

        /// <summary>
        /// Reads the string as a JSON array and returns one notification per element.
        /// </summary>
        public static List<NewInfoNotification> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<NewInfoNotification>)null);
        }
    }
}
