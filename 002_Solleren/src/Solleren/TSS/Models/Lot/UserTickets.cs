namespace Solleren.TSS.Models.Lot
{
	/// <summary>
	/// くじ券
	/// </summary>
	public class UserTickets
	{
		public UserTickets()
		{
		}

		public UserTickets(int gold, int reamGold, int goddess, int champion, int hero, int knight)
		{
			Gold = gold;
			ReamGold = reamGold;
			Goddess = goddess;
			Champion = champion;
			Hero = hero;
			Knight = knight;
		}

		/// <summary>
		/// エンペラー金券
		/// </summary>
		public int Gold
		{
			get;
			set;
		}

		/// <summary>
		/// ロイヤル金券
		/// </summary>
		public int ReamGold
		{
			get;
			set;
		}
		
		/// <summary>
		/// 女神くじ券
		/// </summary>
		public int Goddess
		{
			get;
			set;
		}
		
		/// <summary>
		/// チャンピオンくじ券
		/// </summary>
		public int Champion
		{
			get;
			set;
		}
		
		/// <summary>
		/// ヒーローくじ券
		/// </summary>
		public int Hero
		{
			get;
			set;
		}
		
		/// <summary>
		/// ナイトくじ券
		/// </summary>
		public int Knight
		{
			get;
			set;
		}

		public UserTickets Clone()
		{
			return new UserTickets(this.Gold, this.ReamGold, this.Goddess, this.Champion, this.Hero, this.Knight);
		}
		
		/// <summary>
		/// くじ券の枚数取得
		/// </summary>
		/// <returns>
		/// 枚数
		/// </returns>
		/// <param name='lotType'>
		/// くじの種類
		/// </param>
		/// <param name='lotKind'>
		/// くじの区分
		/// </param>
		public int GetTicketNum(int lotType, LotKind lotKind)
		{
			// Gold lots and ReamGold lots ignore lotType.
			switch (lotKind)
			{
				case LotKind.GoldLot:
					return Gold;

				case LotKind.ReamGoldLot:
					return ReamGold;
				case LotKind.TicketLot: 
					// For ticket lots, only types 500 to 800 map to a ticket kind, and any other
					// type returns 0.
					switch (lotType)
					{
						case 500:
							return Knight;
						case 600:
							return Hero;
						case 700:
							return Champion;
						case 800:
							return Goddess;
						default:
							break;
					}
					break;
			}
			
			return 0;
		}
	}
}
