/// <summary>
/// A plain holder pairing a title string with a subtitle string.
/// </summary>
public class SceneTitle
{
	public string Title;
	public string SubTitle;
	
	public SceneTitle(string title, string subTitle)
	{
		this.Title = title;
		this.SubTitle = subTitle;
	}
}
