// Stand-in for the Noah ad and offer SDK (NoahUnity.Noah): a plain stand-in for an ad service
// with nothing on offer. It keeps the user GUID and whether a banner was asked for; it shows no
// banner and opens no offer wall, and GetOfferFlag answers that no offer is available.
namespace NoahUnity
{
	public class Noah
	{
		public enum BannerSize
		{
			BANNER,
			RECTANGLE,
		}

		public enum BannerLayout
		{
			LEFT,
			TOP,
		}

		public enum Orientation
		{
			EITHER,
		}

		static readonly Noah instance = new Noah();

		public static Noah Instance { get { return instance; } }

		string guid;
		bool bannerRequested;

		public void SetGUID(string guid)
		{
			this.guid = guid;
		}

		/// <summary>There are no offers in the stand-in.</summary>
		public bool GetOfferFlag()
		{
			return false;
		}

		/// <summary>Opens the offer wall for the user; the stand-in has none to open.</summary>
		public void Offer(string guid, Orientation orientation)
		{
		}

		public void GetBannerView(BannerSize size, BannerLayout horizontal, BannerLayout vertical)
		{
			bannerRequested = true;
		}

		public void CloseBanner()
		{
			bannerRequested = false;
		}
	}
}
