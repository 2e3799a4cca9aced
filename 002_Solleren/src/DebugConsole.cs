/*
 * Shows log text in an on-screen scroll list. HandleLog takes the arguments of a log callback,
 * appends the stack trace for errors and exceptions, and passes the text to WriteConsole, which
 * time-stamps it and splits it across list items.
 */
using UnityEngine;

public class DebugConsole : MonoBehaviour {
	[SerializeField] private Transform ListItemPrehub;
	[SerializeField] private GameObject ConsoleObject;
		
	void Start() {

	}
	
	// メッセージ吐き出し
	private void HandleLog(string logString, string stackTrace, LogType type)
	{
		// endfileもlogに吐き出す
		string end = (type == LogType.Error) || (type == LogType.Exception) ? " " + stackTrace : string.Empty;
		WriteConsole(logString + end);
	}

	// メッセージ吐き出し
	void WriteConsole(string text) 
	{
		UIScrollList ScrollList = ConsoleObject.GetComponent<UIScrollList>();

		// 文字数
		int nMaxCharacter = 7;
		// 一行の文字数
		int nMaxLine = (int)( ScrollList.viewableArea.x / nMaxCharacter );
		
		string strWriteText = System.DateTime.Now.ToString("HH:mm:ss") + " : " + text;
		// A view 350 units wide gives 50 characters per item, so a 120-character stamped message
		// fills items of 50, 50 and 20. Each pass shortens the text only when the view is at least
		// 7 units wide.
		while( strWriteText.Length != 0 )
		{
			Transform item = UnityEngine.Object.Instantiate(ListItemPrehub, Vector3.zero, Quaternion.identity) as Transform;
			
			SpriteText spriteText = item.GetComponentInChildren<SpriteText>();
			spriteText.SetCharacterSize( 15 );
			
			string strOut  = string.Empty;
			// 残りの文字
			if (strWriteText.Length <= nMaxLine)
			{
				strOut = strWriteText;
				strWriteText = string.Empty;
			} else 
			{
				strOut = strWriteText.Substring(0, nMaxLine);
				strWriteText = strWriteText.Substring(nMaxLine, strWriteText.Length - nMaxLine);
			}
			spriteText.Text = strOut;
			ScrollList.AddItem(item.gameObject);
			
			// Drops the oldest items so that at most 100 remain.
			while (ScrollList.Count > 100) {
				ScrollList.RemoveItem(0, true);
			}
			
			ScrollList.ScrollListTo(1);
		}
	}
}
