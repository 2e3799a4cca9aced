/*
 * Wraps an Android receipt as JSON text and re-parses the whole text on every key lookup.
 */
using UnityEngine;
using LitJson.Solleren;

public class AndroidReceiptData : ReceiptData
{
	public AndroidReceiptData ( string receipt )
	{
		this.receipt = receipt;
	}

	public JsonData GetPurchaseInfo(string key)
	{
		JsonData dataJson = JsonMapper.ToObject(receipt);
		return dataJson[key];
	}
}
