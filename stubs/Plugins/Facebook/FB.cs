// Stand-in for FB, the entry point of the Facebook SDK: a plain stand-in for a sign-in service
// with no account signed in. Init completes at once; Login signs nobody in and calls back with a
// result that has no error while FB.IsLoggedIn stays false, which is how a cancelled login answers.
using IFacebook;

public static class FB
{
	public static bool IsLoggedIn { get; private set; }

	public static string UserId { get; private set; } = string.Empty;

	public static string AccessToken { get; private set; } = string.Empty;

	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity, string authResponse)
	{
		if (onInitComplete != null) onInitComplete();
	}

	public static void Login(string scope, FacebookDelegate callback)
	{
		if (callback != null) callback(new FBResult(null));
	}

	public static void Logout()
	{
		IsLoggedIn = false;
		UserId = string.Empty;
		AccessToken = string.Empty;
	}
}
