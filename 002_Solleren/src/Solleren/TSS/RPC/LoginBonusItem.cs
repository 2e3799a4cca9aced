/*
 * Describes one login-bonus entry (a name, a count and an image number) and has the same JSON
 * parse and write helpers as the other RPC models. The nested ImageType enum names image
 * categories, while the ImageId property stays a plain int.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;
using Solleren.TSS.Models;
namespace Solleren.TSS.RPC
{
    // LoginBonusItem
    public class LoginBonusItem : IJsonLoadable<LoginBonusItem>
    {
        #region Constructor
        public LoginBonusItem()
        {
        }
        public LoginBonusItem(string itemName, int itemCount, int imageId)
        {
            ItemName = itemName;
            ItemCount = itemCount;
            ImageId = imageId;
        }
        #endregion

        #region Types
        /// <summary>
        /// Members take implicit values counting from 0: Unknown = 0, Gold = 1, up to Medal = 7.
        /// Inserting or reordering a member renumbers every member after it.
        /// </summary>
        public enum ImageType
        {
            Unknown,    // 非定義
            Gold,       // ゴールド
            Mana,       // マナ
            Crystal,    // クリスタル
            GachaTicket,    // ガチャチケット
            FP,         // 属性力
            PP,         // 族長力
            Medal,	// メダル
        }
        #endregion

        #region Properties
        #endregion

        #region Instance Properties
        public string ItemName { get; set; }
        public int ItemCount { get; set; }
        public int ImageId { get; set; }
        #endregion

        #region Instance Methods
        /// <summary>
        /// Writes the three properties as a JSON object with the keys item_name, item_count and
        /// image_id.
        /// </summary>
        public override string ToString()
        {
            var items = new string[] { 
                "\"item_name\":" + ItemName.ToJson(),
                "\"item_count\":" + ItemCount.ToJson(),
                "\"image_id\":" + ImageId.ToJson(),
            }
            ;
            return "{" + string.Join(",", items) + "}";
        }
        #endregion

        #region IJsonLoadable メンバ

        /// <summary>
        /// Returns a new instance from Parse instead of filling this one.
        /// </summary>
        public LoginBonusItem LoadJson(JsonData json)
        {
            return Parse(json);
        }

        #endregion

        #region Static Methods
        public static LoginBonusItem Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static LoginBonusItem Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (LoginBonusItem)null);
        }
        public static List<LoginBonusItem> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<LoginBonusItem>)null);
        }
        #endregion
    }
}
