using UnityEngine;

/// <summary>
/// チェックボックス付きテキスト: a label with a check box that the player turns on and off by
/// tapping it.
/// </summary>
public class CheckText : MonoBehaviour
{
	[SerializeField]
	private SpriteText text = null;			// ラベル

	[SerializeField]
	private UIButton checkButton = null;	// チェックボックス

	[SerializeField]
	private GameObject checkMark = null;	// チェック印

	private bool check = false;

	public bool Check
	{
		get { return this.check; }
		set
		{
			this.check = value;
			Utility.SetActive(this.checkMark, value);
		}
	}

	void Start()
	{
		this.checkButton.SetInputDelegate(this.OnCheckButton);
	}

	public void SetText(string text)
	{
		this.text.Text = text;
	}

	private void OnCheckButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			this.Check = !this.Check;
		}
	}
}
