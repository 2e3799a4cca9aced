// Stand-in for the callback types of the Facebook SDK (namespace IFacebook) taken by FB.Init and
// FB.Login.
namespace IFacebook
{
	public delegate void InitDelegate();

	public delegate void HideUnityDelegate(bool isGameShown);

	public delegate void FacebookDelegate(FBResult result);
}
