namespace Solleren.TSS.Models
{
	/// <summary>
	/// The player's SollerenPlay (aimingplay) account as the billing page answers it: the API key,
	/// the user id and the coin totals.
	/// </summary>
	public class SollerenPlayUser
	{
		public SollerenPlayUser()
		{
			UserProfile = new Profile();
		}

		public string ApKey { get; set; }
		public int UserId { get; set; }
		public Profile UserProfile { get; set; }

		public class Profile
		{
			public int SollerenPlayCoin { get; set; }
			public int TotalSollerenPlayCoin { get; set; }
		}
	}
}
