using System.Collections.Generic;
using LitJson;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// CardAndHp
	/// </summary>
	public class CardAndHp : IDuelReportCard, IJsonLoadable<CardAndHp>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Solleren.TSS.RPC.CardAndHp"/> class.
		/// </summary>
		public CardAndHp()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Solleren.TSS.RPC.CardAndHp"/> class.
		/// </summary>
		/// <param name="cardNumber">カード番号.</param>
		/// <param name="maxHp">HP上限.</param>
		/// <param name="hp">HP.</param>
		public CardAndHp(int cardNumber, int maxHp, int hp)
		{
			CardNumber = cardNumber;
			MaxHp = maxHp;
			Hp = hp;
		}

		/// <summary>
		/// 戦闘開始時のHP.
		/// </summary>
		public int StartHp { get { return MaxHp; } }

		/// <summary>
		/// 戦闘終了時のHP.
		/// </summary>
		public int EndHp { get { return Hp; } }

		/// <summary>
		/// カード番号を取得または設定します
		/// </summary>
		/// <value>カード番号.</value>
		public int CardNumber {get;set;}

		/// <summary>
		/// HP上限を取得または設定します
		/// </summary>
		/// <value>HP上限.</value>
		public int MaxHp {get;set;}

		/// <summary>
		/// HPを取得または設定します.
		/// </summary>
		/// <value>HP.</value>
		public int Hp {get;set;}

		/// <summary>
		/// Json用の文字列を返します。
		/// </summary>
		/// <returns>The json.</returns>
		public override string ToString()
		{
			// Keys match the server field names read by Create.
			string[] keyValues = new []{
				"\"card_number\":" + CardNumber.ToJson(),
				"\"max_hp\":" + MaxHp.ToJson(),
				"\"hp\":" + Hp.ToJson(),
			};
			return "{" + string.Join(",", keyValues) + "}";
		}

		/// <summary>
		/// JSONデータ取得用
		/// </summary>
		public CardAndHp LoadJson(JsonData json)
		{
			return Parse(json);
		}


		#region ParseBody

		/// <summary>
		/// 文字列をパースして、CardAndHpを生成して返します.
		/// </summary>
		/// <returns>生成された CardAndHp.</returns>
		/// <param name="json">文字列を含んだJSONデータ.</param>
		public static CardAndHp Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		
		/// <summary>
		/// JSONデータをパースして、CardAndHpを生成して返します.
		/// </summary>
		/// <returns>生成された CardAndHp.</returns>
		/// <param name="jsonData">JSONデータが格納されたJSONデータ.</param>
		public static CardAndHp Parse(JsonData jsonData)
		{
			return jsonData.Create<CardAndHp>();
		}
		
		/// <summary>
		/// JSON文字列をパースして、CardAndHpリストを生成して返します.
		/// </summary>
		/// <returns>生成された CardAndHpリスト.</returns>
		/// <param name="json">文字列を含んだJSONデータ.</param>
		public static List<CardAndHp> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create<List<CardAndHp>>();
		}

		#endregion
	}
}
