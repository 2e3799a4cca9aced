// Stand-in for FBResult of the Facebook SDK: the result handed to a Facebook callback, with its
// error text (null when there was none).
public class FBResult
{
	public string Error { get; private set; }

	public FBResult(string error)
	{
		Error = error;
	}
}
