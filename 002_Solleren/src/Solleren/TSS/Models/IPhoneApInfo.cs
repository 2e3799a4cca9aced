/*
 * Posts each stored receipt to the billing URL as a form, one after another inside a coroutine. On
 * a reply with no error it copies the returned coin totals into the user and removes the receipt
 * so it is not sent again. A failed post or a reply carrying an error is logged and the receipt is
 * kept for a later run.
 */
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;
using LitJson.Solleren;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Solleren.TSS.Models
{
    /// <summary>
    /// iPhoneに特化した，アプリ内課金を行うクラス.
    /// </summary>
    public class IPhoneApInfo : ApInfo
    {
        /// <summary>
        /// 受け取った商品情報の未送信分を
        /// aimingplayに送信する
        /// </summary>
        /// <returns></returns>
        public override IEnumerator SendReceiptToSollerenPlay()
        {
            // Loops over a copy because removeReceipt changes receiptList during the loop.
            foreach (var receipt in new List<ReceiptData>(this.receiptList))
            {
                IPhoneReceiptData billingData = (IPhoneReceiptData)receipt;
                // Price data comes from the product master matching the receipt's product id. With
                // no match, the std-product-id, price and currency fields are sent empty.
                RPC.CpProductMaster master = GameModel.Current.CpCharger.CpProductlist.Find(t => t.ProductId == billingData.GetPurchaseInfo("product-id"));
                WWWForm form = new WWWForm();

                String apikey = receipt.ApKey;
                // A receipt without its own ApKey uses the current user's key.
                if (string.IsNullOrEmpty(apikey))
                {
                    apikey = GameModel.Current.user.ApKey;
                }

                form.AddField("apikey", apikey);
                form.AddField("user-id", GameModel.Current.user.UserId.ToString());
                form.AddField("cp-service-id", Constants.CpServiceId);
                // The step number is padded to two digits, so 3 becomes 03.
                form.AddField("purchase-step", string.Format("{0:00}", Constants.CpPurchaseStep));
                form.AddField("std-product-id", master == null ? "" : master.StdProductId);
                form.AddField("sku", billingData.GetPurchaseInfo("product-id"));
                form.AddField("receipt", billingData.GetPurchaseInfo("transaction-receipt"));
                form.AddField("price", master == null ? "" : master.Price);
                form.AddField("currency", master == null ? "" : master.CurrencyCode);

                var www = new WWW(APIUrlInfo.GetBillingUrl(), form.data, form.headers);

                // Polls once per frame until the request finishes.
                while (!www.isDone)
                {
                    yield return null;
                }

                if (!www.IsEmptyErrorCode())
                {
                    Debug.Log("Billing Error");
                    continue;
                }

                var jsondata = JsonMapper.TryToParse(www.text);
				
                if (!jsondata.IsEmptyErrorCode())
                {
                    Debug.Log("Billing Error");
                    continue;
                }

                var user = GameModel.Current.user;
                // The coin totals are read from the reply's user-profile object, and the updated
                // user is assigned back to GameModel.Current.
                user.UserProfile.SollerenPlayCoin = (Int32)jsondata["user-profile"]["aimingplay-coin"];
                user.UserProfile.TotalSollerenPlayCoin = (Int32)jsondata["user-profile"]["total-aimingplay-coin"];
                GameModel.Current.user = user;

                // Only a receipt whose reply passed both error checks is removed.
                removeReceipt(receipt.Receipt);

                yield return null;
            }
        }
    }
}
