/*
 * Holds a login bonus: its type, message, day count, optional period and item list, with JSON
 * output in ToString and parsing through LitJson. Parse(string) converts the text to JsonData, and
 * both Parse overloads end in JsonData.Create for this type.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
    //ログインボーナス内容
    public class LoginBonus : IJsonLoadable<LoginBonus>
    {
                public LoginBonus(){}
        public LoginBonus(int bonusType,string message,int dayCount,string period,List<LoginBonusItem> items)
        {
            BonusType=bonusType;
            Message=message;
            DayCount=dayCount;
            Period=period;
            Items=items;
        }

        public int BonusType { get; set; }
        public string Message { get; set; }
        public int DayCount { get; set; }
        public string Period { get; set; }
        public List<LoginBonusItem> Items { get; set; }

        public override string ToString()
        {
            // Period may be null and is then written as null. Items has no such check: an empty
            // list yields [], and a null one makes Select throw ArgumentNullException.
            var fields = new string[] {
                 $"\"bonus_type\":{BonusType.ToJson()}"
                 ,$"\"message\":{Message.ToJson()}"
                 ,$"\"day_count\":{DayCount.ToJson()}"
                 ,$"\"period\":{(Period == null ? "null" : Period.ToJson())}"
                 ,$"\"items\":[{string.Join(",", Items.Select(i => i.ToJson()).ToArray())}]"
            };
            return "{" + string.Join(",", fields) + "}";
        }

        public LoginBonus LoadJson(LitJson.Solleren.JsonData json)
        {
            return Parse(json);
        }

        public static LoginBonus Parse(string json)
        {
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }

        public static LoginBonus Parse(LitJson.Solleren.JsonData jsonData)
        {
            return jsonData.Create((LoginBonus)null);
        }

        public static List<LoginBonus> ParseList(string json)
        {
            return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<LoginBonus>)null);
        }

    }
}
