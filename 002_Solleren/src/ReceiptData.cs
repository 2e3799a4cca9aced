using UnityEngine;

/// <summary>
/// Base for platform store receipts: the raw receipt string and a transaction ID.
/// </summary>
public abstract class ReceiptData
{
	protected string transactionID;
	protected string receipt;
	
	public ReceiptData(){}
	
	public ReceiptData( string receipt )
	{
		this.receipt = receipt;
	}
	
	public string TransactionID {
		get {
			// Subclasses set this; it stays null unless they do.
			return this.transactionID;
		}
	}

	public string Receipt {
		get {
			return this.receipt;
		}
	}

	/// <summary>
	/// The SollerenPlay API key the receipt was bought under; null when it has none of its own.
	/// </summary>
	public string ApKey { get; set; }
}
