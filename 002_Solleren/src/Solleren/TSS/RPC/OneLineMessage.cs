/*
 * Models one message, with an id, an optional author id, a title, a date string and text and HTML
 * bodies, and converts it to and from JSON. Parsing runs through JsonMapper.ToObject and Create,
 * and ToString writes the six properties back in a fixed key order.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class OneLineMessage : IJsonLoadable<OneLineMessage>
    {
        public OneLineMessage()
        {
        }

        public OneLineMessage(int messageId, int? authorId, string title, string date, string bodyText, string bodyHtml)
        {
            MessageId = messageId;
            AuthorId = authorId;
            Title = title;
            Date = date;
            BodyText = bodyText;
            BodyHtml = bodyHtml;
        }

        public int MessageId { get; set; }
        /// <summary>
        /// AuthorId is int? and can hold no value, while MessageId is always a number.
        /// </summary>
        public int? AuthorId { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Date is kept as a string, so no date parsing or formatting happens here.
        /// </summary>
        public string Date { get; set; }
        public string BodyText { get; set; }
        public string BodyHtml { get; set; }

        public override string ToString()
        {
            string[] strList = {
                "\"message_id\":" + MessageId.ToJson(),
                "\"author_id\":" + AuthorId.ToJson(),
                "\"title\":" + Title.ToJson(),
                "\"date\":" + Date.ToJson(),
                "\"body_text\":" + BodyText.ToJson(),
                "\"body_html\":" + BodyHtml.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public OneLineMessage LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static OneLineMessage Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static OneLineMessage Parse(JsonData jsonData)
        {
            return jsonData.Create((OneLineMessage)null);
        }

        /// <summary>
        /// Turns a JSON array string into a list, one OneLineMessage per element, through Create.
        /// </summary>
        public static List<OneLineMessage> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<OneLineMessage>)null);
        }
    }
}
