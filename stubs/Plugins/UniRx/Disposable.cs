// Stand-in for UniRx.Disposable of the UniRx library: the target of the alias
// `using Disposable = UniRx.Disposable;`, which no caller uses further, so it has no members.
namespace UniRx
{
	public static class Disposable
	{
	}
}
