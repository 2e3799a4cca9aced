/*
 * Handles paid CP purchases: it sends store receipts to the server, applies the returned user
 * points, shows a before/after dialog, and reports each purchase to the KPI and
 * conversion-tracking controllers. iOS goes through ChargeCp, which saves the receipt and then
 * chains ChargeCpInternal. Google Play goes through ChargeCpForGooglePlay, which both charges and
 * consumes in one request. Both paths find the product's price and CP by matching the receipt's
 * product id against CpProductlist, so that list must be filled before a purchase completes or the
 * reporting is skipped.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;

namespace Solleren.TSS.Models
{
    public class CpChargeManager
    {
        private GameModel Game { get; set; }

        /// <summary>
        /// Kept in ascending Age order by the CPPurchaseLimits setter, which GetCPPurchaseLimit
        /// relies on.
        /// </summary>
        private List<CPPurchaseLimit> _cpPurchaseLimits;

        /// <summary>
        /// Lookup table matched against receipt product ids; a missing entry silently skips payment
        /// and conversion reporting.
        /// </summary>
        public List<CpProductMaster> CpProductlist = new List<CpProductMaster>();

        public CpChargeManager(GameModel game)
        {
            Game = game;
        }

        /// <summary>
        /// 課金Cpの制限
        /// </summary>
        public List<CPPurchaseLimit> CPPurchaseLimits
        {
            get { return this._cpPurchaseLimits; }
            // The incoming list is sorted in place, so the caller's list is reordered too. Entries
            // added to it later are not re-sorted.
            set
            {
                this._cpPurchaseLimits = value;
                this._cpPurchaseLimits.Sort((lhs, rhs) => {  return lhs.Age - rhs.Age; });
            }
        }

        /// <summary>
        /// 年齢ごとの課金Cp制限を取得
        /// </summary>
        /// <param name="age"></param>
        /// <returns></returns>
        public string GetCPPurchaseLimit(int age)
        {
            // Because the list is sorted by ascending Age, this picks the smallest bracket whose
            // Age is at or above the given age. For brackets 15, 19 and 99, age 17 gets the 19
            // entry and age 19 gets the 19 entry. An age above every bracket yields an empty
            // string.
            var item = this.CPPurchaseLimits.Find(pair => pair.Age >= age);
            return item != null ? item.Amount : string.Empty;
        }

        /// <summary>
        /// レシートを保存してCpを課金する
        /// </summary>
        /// <param name="receipt"></param>
        /// <returns></returns>
        private const int ChargeCpTimeoutTime = 60;
        /// <summary>
        /// The returned task completes when the receipt is saved, not when CP is granted.
        /// ChargeCpInternal runs as a separate task started from the completion.
        /// </summary>
        public Task ChargeCp(string receipt)
        {
            var task = Game.Api.SaveReceiptAsync(receipt)
                .OnComplete(
                    t =>
                    {
                        if (t.Error == null)
                        {
                            CustomDebug.Log("t.Result.TotalPurchaseAmount" + t.Result.TotalPurchaseAmount);
                            ChargeCpInternal(receipt);
                            // On this path the total comes from the server's value, whereas the
                            // Google Play path adds the product's CP locally.
                            GameModel.Current.User.TotalPurchaseAmount.SetFromString(t.Result.TotalPurchaseAmount);
                        }
                    }
                );

            Game.StartTask(task, ChargeCpTimeoutTime);
            return task;
        }

        public Task ChargeCpForGooglePlay(IEnumerable<string> signedData, IEnumerable<string> signeture)
        {
            // Ended in the completion whether or not the request failed.
            GameModel.Current.IndicatorController.BeginIndicator();
            var task = Game.Api.ChargeCpForGooglePlayAsync(signedData, signeture)
                .OnComplete(
                    t =>
                    {
                        GameModel.Current.IndicatorController.EndIndicator();
                        if (t.Error == null)
                        {
                            var response = t.Result;

                            if (response.IsCharge)
                            {
                                // Only when the server reports a charge. Consumption and reporting
                                // below still run for every returned signed-data entry.
                                ShowChargeCPDialogAfterSetUserPoint(response.UserPoint);

                                CustomDebug.Log("PurchaseCp" + response.UserPoint.PurchaseCp);
                                CustomDebug.Log("Cp" + response.UserPoint.Cp);
                                CustomDebug.Log("freeCp" + response.UserPoint.FreeCp);
                            }
                            

                            // Consumes the entries the server sent back, not the ones passed in.
                            Game.StoreController.ConsumePurchase(response.SignedData);
                            foreach(var i in response.SignedData){
                                var receiptData = new AndroidReceiptData(i);
                                GameModel.Current.ApInfo.AddReceipt(receiptData);

                                // Reads the Google Play field "productId". The iOS path reads
                                // "product-id" instead.
                                string purchasedItemID = receiptData.GetPurchaseInfo("productId").ToString();

                                var prodcut = GameModel.Current.CpCharger.CpProductlist.Find(c=>c.ProductId == purchasedItemID);

                                if (prodcut != null)
                                {
                                    // Price is a string and goes through int.Parse, so a
                                    // non-numeric price throws inside this completion.
                                    GameModel.Current.KpiDriver.SendPayment(purchasedItemID, int.Parse(prodcut.Price));
                                    var addCp = prodcut.Cp;

                                    // Adds the product's CP, not its price, to the stored total,
                                    // then writes it back through SetFromString.
                                    double totalPurchaseAmount = GameModel.Current.User.TotalPurchaseAmount.Data + addCp;
                                    CustomDebug.Log("TotalPurchaseAmount" + totalPurchaseAmount);
                                    GameModel.Current.User.TotalPurchaseAmount.SetFromString(totalPurchaseAmount.ToString());
                                    GameModel.Current.GoogleConversionTrackingController.RemarketingReportCustom(GameModel.Current.Config.GoogleConversionTrackingSetting.ConversionId,
                                        GameModel.Current.Config.GoogleConversionTrackingSetting.BillingLabel, GameModel.Current.Config.GoogleConversionTrackingSetting.BillingScreenName, 
                                        GameModel.Current.Config.GoogleConversionTrackingSetting.app_client_version);
                                    // Reports the CP amount as the value, while the iOS path
                                    // reports the price.
                                    GameModel.Current.GoogleConversionTrackingController.InAppPurchaseReport(GameModel.Current.Config.GoogleConversionTrackingSetting.BillingConversionLabel, prodcut.Cp.ToString(), true);
                                }
                            }


                        }
                    }
                );
            Game.StartTask(task);
            return task;
        }

        /// <summary>
        /// Runs only after SaveReceiptAsync succeeds. It grants the points, records the receipt,
        /// finishes the store transaction by its TransactionID, and reports the payment.
        /// </summary>
        private Task ChargeCpInternal(string receipt)
        {
            var task = Game.Api.ChargeCPAsync(receipt)
                .OnComplete(
                    t =>
                    {
                        if (t.Error == null)
                        {
                            ShowChargeCPDialogAfterSetUserPoint(t.Result.UserPoint);

                            var receiptData = new IPhoneReceiptData(receipt);
                            GameModel.Current.ApInfo.AddReceipt(receiptData);

                            // The store transaction is finished only on success, so a failed
                            // charge leaves it pending.
                            Game.StoreController.FinishBuyCP(receiptData.TransactionID, receipt);

                            CpProductMaster localProduct = GameModel.Current.CpCharger.CpProductlist.Find(p => p.ProductId == receiptData.GetPurchaseInfo("product-id"));

                            if (localProduct != null)
                            {
                                GameModel.Current.KpiDriver.SendPayment(localProduct.ProductId, int.Parse(localProduct.Price));
                            }
                            if (localProduct != null)
                            {
                                GameModel.Current.GoogleConversionTrackingController.RemarketingReportCustom(GameModel.Current.Config.GoogleConversionTrackingSetting.ConversionId,
                                    GameModel.Current.Config.GoogleConversionTrackingSetting.BillingLabel, GameModel.Current.Config.GoogleConversionTrackingSetting.BillingScreenName, 
                                    GameModel.Current.Config.GoogleConversionTrackingSetting.app_client_version);
                                GameModel.Current.GoogleConversionTrackingController.InAppPurchaseReport(GameModel.Current.Config.GoogleConversionTrackingSetting.BillingConversionLabel, localProduct.Price, true);
                            }
                        }
                        
                    }
                );

            Game.StartTask(task);
            return task;
        }

        /// <summary>
        /// Cp【課金Cp、無料Cp】を報酬として獲得したときのダイアログを表示
        /// </summary>
        /// <param name="userPoint"></param>
        public void ShowChargeCPDialogAfterSetUserPoint(UserPoint userPoint)
        {
            var oldPoint = Game.User.UserPoint;
            Game.User.UserPoint = userPoint;
            if (oldPoint.Cp == userPoint.Cp)
            {
                GameModel.Current.IndicatorController.EndIndicator();
                return;
            }

            var message = TermDefinition.Instance.ChargeCPComplete
                + "\n\n" + oldPoint.Cp + TermDefinition.Instance.CP + " => " + userPoint.Cp + TermDefinition.Instance.CP;

            // Game.User.UserPoint is already the new value here, so this compares new against old.
            if (Game.User.UserPoint.Kp > oldPoint.Kp)
            {
                message += "\n" + oldPoint.Kp + TermDefinition.Instance.KP + " => " + userPoint.Kp + TermDefinition.Instance.KP;
            }
            if (Game.User.UserPoint.Sp > oldPoint.Sp)
            {
                message += "\n" + oldPoint.Sp + TermDefinition.Instance.SP + " => " + userPoint.Sp + TermDefinition.Instance.SP;
            }

            Game.ShowDialog(
                message,
                new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, (f) =>
                {
                    Game.CloseDialog();
                }));
        }

        /// <summary>
        /// チャージアイテムを購入
        /// </summary>
        /// <param name="itemID"></param>
        /// <returns></returns>
        public Task<PurchaseChargeItemResponse> PurchaseChargeItem(int itemID)
        {
            var task = Game.Api.PurchaseChargeItemAsync(itemID)
                .OnComplete(t =>
                {
                    if (t.Error == null)
                    {
                        Game.SetLoginUserInfo(t.Result.LoginUserInfo, t.StartTime, t.EndTime);
                    }
                });
            Game.StartTask(task);
            return task;
        }
    }
}
