/*
 * Holds one card's HP figures for a duel report: card number, maximum HP, and HP at start and end.
 * It loads from LitJson data through JsonExtensions.Create and writes itself back as a compact
 * JSON object.
 */
using System.Collections.Generic;

namespace Solleren.TSS.RPC
{
    public class ChainDuelReportCard : IDuelReportCard, IJsonLoadable<ChainDuelReportCard>
    {
        public ChainDuelReportCard()
        {
        }

        public ChainDuelReportCard(int cardNumber, int maxHp, int startHp, int endHp)
        {
            CardNumber = cardNumber;
            MaxHp = maxHp;
            StartHp = startHp;
            EndHp = endHp;
        }

        public int CardNumber { get; set; }

        public int MaxHp { get; set; }

        public int StartHp { get; set; }

        public int EndHp { get; set; }

        public override string ToString()
        {
            // Keys are written in the order card_number, max_hp, start_hp, end_hp. Every field is
            // an int, so none is written as null.
            string[] fields = new string[]
            {
                "\"card_number\":" + JsonExtensions.ToJson(CardNumber),
                "\"max_hp\":" + JsonExtensions.ToJson(MaxHp),
                "\"start_hp\":" + JsonExtensions.ToJson(StartHp),
                "\"end_hp\":" + JsonExtensions.ToJson(EndHp)
            };
            return "{" + string.Join(",", fields) + "}";
        }

        public ChainDuelReportCard LoadJson(LitJson.Solleren.JsonData json)
        {
            return Parse(json);
        }

        public static ChainDuelReportCard Parse(string json)
        {
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }

        public static ChainDuelReportCard Parse(LitJson.Solleren.JsonData jsonData)
        {
            // The typed null selects the ChainDuelReportCard overload of JsonExtensions.Create.
            return JsonExtensions.Create(jsonData, (ChainDuelReportCard)null);
        }

        public static List<ChainDuelReportCard> ParseList(string json)
        {
            return JsonExtensions.Create(LitJson.Solleren.JsonMapper.ToObject(json), (List<ChainDuelReportCard>)null);
        }
    }
}
