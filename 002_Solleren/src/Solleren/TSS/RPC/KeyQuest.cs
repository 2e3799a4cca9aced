/*
 * Carries a quest's balloon texts, name, conditions and reward items, and converts between that
 * shape and JSON. Reading goes from a string through JsonMapper.ToObject to JsonData.Create with a
 * typed null. ToString writes the object back out by hand as a JSON object with snake_case keys.
 * Nested RewardItem values and list elements each serialize through their own ToJson.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
    //クエスト名、クエスト報酬等
    public class KeyQuest : IJsonLoadable<KeyQuest>
    {
                public KeyQuest(){}
        public KeyQuest(List<string> balloonText,string questName,string questConditions,List<RewardItem> questReward)
        {
            BalloonText=balloonText;
            QuestName=questName;
            QuestConditions=questConditions;
            QuestReward=questReward;
        }

        public List<string> BalloonText { get; set; }
        public string QuestName { get; set; }
        public string QuestConditions { get; set; }
        public List<RewardItem> QuestReward { get; set; }

        public override string ToString()
        {
            // Both lists are null-checked. A null list becomes the literal null, an empty one
            // becomes [], and two items x, y become [x,y] built from their ToJson outputs.
            // QuestName and QuestConditions are passed straight to ToJson with no check.
            var fields = new string[] {
                 $"\"balloon_text\":{(BalloonText == null ? "null" : "[" + string.Join(",", BalloonText.Select(i => i.ToJson()).ToArray()) + "]")}"
                 ,$"\"quest_name\":{QuestName.ToJson()}"
                 ,$"\"quest_conditions\":{QuestConditions.ToJson()}"
                 ,$"\"quest_reward\":{(QuestReward == null ? "null" : "[" + string.Join(",", QuestReward.Select(i => i.ToJson()).ToArray()) + "]")}"
            };
            return "{" + string.Join(",", fields) + "}";
        }

        public KeyQuest LoadJson(LitJson.Solleren.JsonData json)
        {
            return Parse(json);
        }

        public static KeyQuest Parse(string json)
        {
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }

        public static KeyQuest Parse(LitJson.Solleren.JsonData jsonData)
        {
            return jsonData.Create((KeyQuest)null);
        }

        public static List<KeyQuest> ParseList(string json)
        {
            return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<KeyQuest>)null);
        }

    }
}
