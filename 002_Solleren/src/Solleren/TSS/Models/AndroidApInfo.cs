using Solleren.TSS.Framework;
using Solleren.TSS.RPC;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Solleren.TSS.Models
{
	public class AndroidApInfo : ApInfo
	{
		public AndroidApInfo()
		{
			// Platform-specific key reader; the rest of the ApInfo behaviour comes from the base
			// class.
			this.apKeyReader = new AndroidApKeyReader();
		}

		/// <summary>
		/// Posts each stored Google Play receipt, with the API key and the user, to the
		/// SollerenPlay billing API of the config; a receipt is dropped once it was accepted, the
		/// others are sent again next time.
		/// </summary>
		public override IEnumerator SendReceiptToSollerenPlay()
		{
			if (this.receiptList == null)
			{
				this.loadReceipt();
			}

			var setting = GameModel.Current.Config.SollerenPlaySetting;
			var url = (Debug.isDebugBuild ? setting.DevServerUrl : setting.ServerUrl) + setting.BillingsApi;

			foreach (var receipt in new List<ReceiptData>(this.receiptList))
			{
				WWWForm form = new WWWForm();
				form.AddField("apikey", this.ApKey);
				form.AddField("user-id", GameModel.Current.User.SimpleUser.UserId.ToString());
				form.AddField("receipt", receipt.Receipt);

				var www = new WWW(url, form.data, form.headers);
				while (!www.isDone)
				{
					yield return null;
				}

				if (!string.IsNullOrEmpty(www.error))
				{
					Debug.Log("Billing Error");
					continue;
				}

				removeReceipt(receipt.Receipt);
				yield return null;
			}
		}
	}
}
