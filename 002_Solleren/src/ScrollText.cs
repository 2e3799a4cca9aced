/*
 * Splits a string into rows that fit the console scroll list and appends one newly instantiated
 * list item per row; an empty string adds none.
 */
using UnityEngine;
using Object = UnityEngine.Object;

public class ScrollText : MonoBehaviour {
	[SerializeField] private Transform ListItemPrehub;
	[SerializeField] private GameObject ConsoleObject;
	
	public void AddText(string text) {
		UIScrollList consoleTextList = ConsoleObject.GetComponent<UIScrollList>();
		string tmpLogText = text;
		while (tmpLogText.Length != 0) {
			int num = 0;
			Transform newObject = Instantiate(ListItemPrehub, Vector3.zero, Quaternion.identity) as Transform;
			
			SpriteText newLogString = newObject.GetComponentInChildren<SpriteText>();
			// Grows the prefix one character at a time until it holds the whole remainder,
			// contains a line break, or its right edge reaches the list's viewable width; the last
			// two cases back off one character. A break is dropped from both row and remainder, so
			// "ab", break, "cd" yields rows "ab" and "cd". A width overflow carries the backed-off
			// character into the next row.
			while (true) {
				newLogString.Text = tmpLogText.Substring(0, num);
				if (num == tmpLogText.Length) {
					tmpLogText = string.Empty;
					break;
				} else if (newLogString.Text.IndexOf("\n") != -1) {
					num -= 1;
					newLogString.Text = tmpLogText.Substring(0, num);
					tmpLogText = tmpLogText.Substring(num + 1, tmpLogText.Length - (num + 1));
					break;
				} else if (newLogString.BottomRight.x >= consoleTextList.viewableArea.x) {
					num -= 1;
					newLogString.Text = tmpLogText.Substring(0, num);
					tmpLogText = tmpLogText.Substring(num, tmpLogText.Length - num);
					break;
				}
				num += 1;
			}
			consoleTextList.AddItem(newObject.gameObject);
		}
	}
	
	public void ClearList() {
		UIScrollList consoleTextList = ConsoleObject.GetComponent<UIScrollList>();
		consoleTextList.ClearList(true);
	}
	
	public void ScrollListTo(float value) {
		UIScrollList consoleTextList = ConsoleObject.GetComponent<UIScrollList>();
		consoleTextList.ScrollListTo(value);
	}
}
