/*
 * Sends Google Play billing requests to the Android plugin through the base-class
 * pluginCallMethod, and results come back through the plugin rather than as return values.
 * InitBuy, CheckProducts and FinishBuyCP do nothing here, so only BuyCP, ConsumePurchase and
 * RestoreTransaction reach the plugin.
 */
using System;
using System.Collections.Generic;
using LitJson.Solleren;
using System.Text;

/// <summary>
/// Google Playで決済を行うために必要な処理を実行するクラスです。
/// </summary>
class AndroidStoreController : AndroidControllerBase, Solleren.TSS.Models.IStoreController
{
    #region IStoreController メンバー

    /// <summary>
    /// ゲーム開始直後に決済に必要な初期化処理を実行します。
    /// </summary>
    public void InitBuy()
    {
    }

    public void CheckProducts(IEnumerable<string> productIds)
    {
    }

    /// <summary>
    /// 抽選決済の確定処理を行います。
    /// </summary>
    /// <param name="startId">抽選開始時に通知したID</param>
    /// <param name="signedData">Google決済から受け取った署名文</param>
    public void FinishBuyCP(string startId, string signedData)
    {
        //NOP
    }

    /// <summary>
    /// Google Playを経由してプロダクトを購入します。
    /// 購入終了時は成否に関わらず、Plugin側でProcessPurchaseを実行します。
    /// </summary>
    public void BuyCP(string productId)
    {
        // The product ID is lower-cased before it reaches the plugin, so "T_CP_100" becomes
        // "t_cp_100".
        pluginCallMethod("requestBilling", productId.ToLower());//「t_cp_」にしなければならないので。
    }

    /// <summary>
    /// 指定したシグネチャを持つ注文情報をコンシュームします。
    /// </summary>
    /// <param name="signedData">Google決済から受け取った署名文</param>
    public void ConsumePurchase(IEnumerable<string> signedData)
    {
        // The signed data strings are sent to the plugin as one JSON array string, for example
        // ["a","b"]; an empty sequence yields "[]".
        StringBuilder strBuilder = new StringBuilder();
        JsonWriter writer = new JsonWriter(strBuilder);
        writer.WriteArrayStart();
        foreach (string data in signedData)
        {
            writer.Write(data);
        }
        writer.WriteArrayEnd();
        pluginCallMethod("consumePurchase", strBuilder.ToString());
    }

    /// <summary>
    /// 未消費アイテムを復元します。
    /// </summary>
    public void RestoreTransaction()
    {
        pluginCallMethod("checkUnconsumedPurchases");//未消費アイテムの復元をプラグインに依頼
    }
    #endregion
}
