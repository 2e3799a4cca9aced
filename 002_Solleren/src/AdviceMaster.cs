/// <summary>
/// アドバイス: one advice shown by AdviceView (text, image, and the buttons closing it or leading
/// to a scene); Repeated says how often it is shown.
/// </summary>
public class AdviceMaster
{
	public enum REPEATED
	{
		ONECE,	// 一度だけ表示
		MANY,	// 何度でも表示
	}

	public string ImageId { get; set; }
	public string Text { get; set; }
	public string NaviButtonName { get; set; }
	public string NaviSceneName { get; set; }
	public string CloseButtonName { get; set; }
	public REPEATED Repeated { get; set; }
}
