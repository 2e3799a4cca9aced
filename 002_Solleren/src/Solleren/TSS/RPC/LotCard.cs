/*
 * Describes one card in a draw result by card number and order, with an optional attention value,
 * and converts it to and from JSON. ToString writes card_number, order and attention. Parsing goes
 * through JsonMapper.ToObject and JsonData.Create.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
    public class LotCard : IJsonLoadable<LotCard>
    {
                public LotCard(){}
        public LotCard(int cardNumber,int order,int? attention)
        {
            CardNumber=cardNumber;
            Order=order;
            Attention=attention;
        }

        public int CardNumber { get; set; }
        public int Order { get; set; }
        public int? Attention { get; set; }

        public override string ToString()
        {
            // Attention is null-checked, so a missing value is written as null while 0 still goes
            // through ToJson. CardNumber and Order are always emitted.
            var fields = new string[] {
                 $"\"card_number\":{CardNumber.ToJson()}"
                 ,$"\"order\":{Order.ToJson()}"
                 ,$"\"attention\":{(Attention == null ? "null" : Attention.ToJson())}"
            };
            return "{" + string.Join(",", fields) + "}";
        }

        public LotCard LoadJson(LitJson.Solleren.JsonData json)
        {
            return Parse(json);
        }

        public static LotCard Parse(string json)
        {
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }

        public static LotCard Parse(LitJson.Solleren.JsonData jsonData)
        {
            return jsonData.Create((LotCard)null);
        }

        public static List<LotCard> ParseList(string json)
        {
            return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<LotCard>)null);
        }

    }
}
