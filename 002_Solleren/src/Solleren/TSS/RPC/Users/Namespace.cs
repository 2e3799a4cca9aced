// Imported by AndroidWebViewController.cs, which uses nothing from it: declared so that the using
// lines resolve.
namespace Solleren.TSS.RPC.Users
{
}
