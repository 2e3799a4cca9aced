/*
 * Wraps an iOS receipt given as Base64 text of a key-value dictionary whose purchase-info value is
 * Base64 of a second dictionary. GetPurchaseInfo decodes both levels and caches the inner one.
 */
using UnityEngine;
using System.Collections.Generic;

public class IPhoneReceiptData : ReceiptData
{
	Dictionary<string, string> purchaseInfo = null;
	
	public IPhoneReceiptData ( string receipt )
	{
		this.receipt = receipt;
		// receipt must be assigned before this lookup, because the parse reads it.
		this.transactionID = GetPurchaseInfo ("transaction-id");
	}
	
	public IPhoneReceiptData ( string transactionID, string receipt )
	{
		this.transactionID = transactionID;
		this.receipt = receipt;
	}
	
	public string GetPurchaseInfo (string key)
	{
		if (purchaseInfo == null) {
			Dictionary<string, string> rootInfo = GeneratePList (Base64toString (receipt));
			if (rootInfo != null) {
				purchaseInfo = GeneratePList (Base64toString (rootInfo ["purchase-info"]));
			}
		}
		// A missing key, or a failed parse that left purchaseInfo null, returns null here.
		try {
			return purchaseInfo [key];
		} catch {
			return null;
		}
	}
	
	private Dictionary<string, string> GeneratePList (string str)
	{
		try {
			Dictionary<string, string> result = new Dictionary<string, string> ();
			char[] charSeparators = new char[] { '{', '}', '\n', ';' };
			char[] charSeparators2 = new char[] { '\"', '\t' };
			string[] records = str.Split (charSeparators, System.StringSplitOptions.RemoveEmptyEntries);
			foreach (string record in records) {
				string[] item = record.Split (charSeparators2, System.StringSplitOptions.RemoveEmptyEntries);
				// A record such as \t"transaction-id" = "42" splits into transaction-id, " = " and
				// 42, so parts 0 and 2 are the key and value. A record with fewer parts or a
				// repeated key makes the whole parse return null.
				result.Add (item [0], item [2]);
			}
			return result;
		} catch {
			return null;
		}
	}
	
	private string Base64toString (string st)
	{
		byte[] decbuff = System.Convert.FromBase64String (st);
		string decst = System.Text.Encoding.UTF8.GetString (decbuff);
		return decst;
	}
}
