using System.Collections.Generic;
using Solleren.TSS.Models;
using LitJson.Solleren;
using UnityEngine;

/// <summary>
/// Editorで動作させるための Google Play決済実行用のスタブです。
/// </summary>
public class EditorStoreController : IStoreController 
{
    #region IStoreController メンバー

    /// <summary>
    /// ゲーム開始直後に決済に必要な初期化処理を実行します。
    /// </summary>
    public void InitBuy()
    {
        //NOP
    }

    /// <summary>
    /// Every store call is a no-op here. No purchase, consumption or restore reaches the plugin or
    /// the game, and no purchase callback ever follows in the editor.
    /// </summary>
    public void CheckProducts(IEnumerable<string> productIds)
    {
    }

    /// <summary>
    /// Google Playを経由してプロダクトを購入します。
    /// </summary>
    /// <param name="productId">購入するプロダクトID</param>
    public void BuyCP(string productId)
    {
        //NOP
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
    /// 指定したシグネチャを持つ注文情報をコンシュームします。
    /// </summary>
    /// <param name="signedData">Google決済から受け取った署名文</param>
    public void ConsumePurchase(IEnumerable<string> signedData)
    {
        //NOP
    }

    /// <summary>
    /// 未消費アイテムを復元します。
    /// </summary>
    public void RestoreTransaction()
    {
        //NOP
    }
    #endregion
}
