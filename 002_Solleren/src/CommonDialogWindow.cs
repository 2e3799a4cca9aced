/*
 * Shows a modal or non-modal dialog with a message, an optional scrolled list of items and one to
 * three buttons. Awake builds the background from its prefab and lays out a Middle dialog.
 * SetDialogSize turns a DialogSize into a pixel width and height, moves the window in front of the
 * GUI or main camera, and sizes the scroll area, button row and text from them. SetDialogData then
 * fills the list, places and labels the buttons and sets the text. Each button carries its
 * ICommonDialogButton as Data, which OnButton reads back on a tap to call Func with that button's
 * Data.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class CommonDialogWindow : MonoBehaviour
{
	/// <summary>
	/// What a dialog button needs: its label, a string passed back on a tap, and the callback that
	/// receives it. OnButton calls Func with Data.
	/// </summary>
	public interface ICommonDialogButton
	{
		string Text { get; set; }
		string Data { get; set; }
		Action<string> Func { get; set; }
	}
	/// <summary>
	/// Small through Wide index dialogSizeFormat directly, and MiddleWide uses its own fields. The
	/// three Auto sizes fix the width and pick the height from the message's line count.
	/// </summary>
	public enum DialogSize
	{
		Small,
		SmallWide,
		Middle,
		Large,
		Wide,
		MiddleWide,
		Auto,
		AutoMiddle,
		AutoWide

	}

	public enum AlignmentType
	{
		Left,
		Center,
		Right
	}

	/// <summary>
	/// Pairs a size with the most message lines for which that size is picked when an Auto size is
	/// measured.
	/// </summary>
	private struct DialogLine2Size
	{
		public CommonDialogWindow.DialogSize dialogSize;
		public int lineCount;
		public DialogLine2Size(CommonDialogWindow.DialogSize dialogSize, int lineCount)
		{
			this.dialogSize = dialogSize;
			this.lineCount = lineCount;
		}
	}
	public class ButtonStruct : ICommonDialogButton
	{
		public ButtonStruct(string text, Action<string> func, string data = null)
		{
			this.Text = text;
			this.Func = func;
			this.Data = data;
		}

		public string Text
		{
			get;
			set;
		}

		public string Data
		{
			get;
			set;
		}

		public Action<string> Func
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Button whose callback forwards to GameObject.SendMessage on the given controller. The lambda
	/// ignores its argument and reads Data at tap time, so changing Data later changes what is
	/// sent.
	/// </summary>
	public class ButtonBlockSendMessage : ICommonDialogButton
	{
		public string Text
		{
			get;
			set;
		}

		public string Data
		{
			get;
			set;
		}

		public Action<string> Func
		{
			get;
			set;
		}

		public string sendMessage;

		private GameObject controller;

		public ButtonBlockSendMessage(string text, string sendMessage, string data, GameObject controller)
		{
			this.Text = text;
			this.sendMessage = sendMessage;
			this.Data = data;
			Func = new Action<string>(x => controller.SendMessage(sendMessage, Data));
		}
	}

	public CommonDialogWindow.DialogSize dialogWindowSize
	{
		get;
		set;
	}

	private const float twoButtonOffsetX = 48f;

	private const float threeButtonOffsetX = 88f;

	private const float viewAreaOffsetX = 40f;

	private const float viewAreaOffsetY = 104f;

	private const float buttonOffsetY = 80f;

	private const float textPadding = 50f;

	[SerializeField]
	private GameObject backgroundPrefab;

	[SerializeField]
	private CommonUIScrollList scrollList;

	[SerializeField]
	private UIButton centerButton;

	[SerializeField]
	private UIButton leftButton;

	[SerializeField]
	private UIButton rightButton;

	[SerializeField]
	private UIListItemContainer dialogText;

	[SerializeField]
	private bool defaultModal = true;

	private CommonPanelBackground background;

	private Vector3 panelSize;

	private List<IUIListObject> uiObjectList = new List<IUIListObject>();

	private Camera commonDialogCamera;

	private int dialogSizeWideX = 300;

	private int dialogSizeMiddleY = 218;

	/// <summary>
	/// Width and height for each size, indexed by the DialogSize value of Small through Wide (0 to
	/// 4), so those enum members must keep their order.
	/// </summary>
	private Vector2[] dialogSizeFormat = new Vector2[]
	{
		new Vector2(272f, 160f),
		new Vector2(300f, 160f),
		new Vector2(272f, 218f),
		new Vector2(272f, 260f),
		new Vector2(360f, 260f)
	};

	/// <summary>
	/// GetDialogHeight scans these in order, and the first entry whose lineCount is at least the
	/// message's line count wins, so the entries must stay in ascending lineCount.
	/// </summary>
	private CommonDialogWindow.DialogLine2Size[] dialogLine2Size = new CommonDialogWindow.DialogLine2Size[]
	{
		new CommonDialogWindow.DialogLine2Size(CommonDialogWindow.DialogSize.Small, 3),
		new CommonDialogWindow.DialogLine2Size(CommonDialogWindow.DialogSize.SmallWide, 3),
		new CommonDialogWindow.DialogLine2Size(CommonDialogWindow.DialogSize.Middle, 7),
		new CommonDialogWindow.DialogLine2Size(CommonDialogWindow.DialogSize.Large, 10)
	};

	/// <summary>
	/// Backs IsButtonEnable. OnButton ignores taps while this is false.
	/// </summary>
	private bool _isButtonEnable = true;

	/// <summary>
	/// Only objects that carry a MonoBehaviour change layer. GetComponentsInChildren without its
	/// includeInactive flag also skips inactive ones.
	/// </summary>
	public void Setlayer(int layernum, GameObject obj)
	{
		MonoBehaviour[] componentsInChildren = obj.GetComponentsInChildren<MonoBehaviour>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			MonoBehaviour monoBehaviour = componentsInChildren[i];
			if (monoBehaviour != null)
			{
				monoBehaviour.gameObject.layer = layernum;
			}
		}
	}

	/// <summary>
	/// Tries GUICamera on the GUI layer, then MainCamera on the Default layer, and returns false
	/// when neither exists. On success it puts the whole window on that layer and places it 10
	/// units ahead of the camera on z.
	/// </summary>
	public bool AdjustScreen(bool isError)
	{
		GameObject gameObject = null;
		
		{
			gameObject = GameObject.Find("GUICamera");
			int layernum = -1;
			layernum = LayerMask.NameToLayer("GUI");
			if (gameObject == null)
			{
				gameObject = GameObject.Find("MainCamera");
				layernum = LayerMask.NameToLayer("Default");
			}
			if (gameObject == null)
			{
				return false;
			}
			this.Setlayer(layernum, base.gameObject);
		}
		this.commonDialogCamera = gameObject.camera;
		Vector3 position = gameObject.transform.position;
		int z = 10;
		base.transform.position = new Vector3(position.x, position.y, position.z + (float)z);
		return true;
	}

	/// <summary>
	/// Falls back from GUICamera to MainCamera as AdjustScreen does. The background must be
	/// instantiated and found before SetDialogSize runs, because that call writes the background's
	/// size and sets panelSize, which Modal later reads.
	/// </summary>
	private void Awake()
	{
		GameObject gameObject = GameObject.Find("GUICamera");
		if (gameObject == null)
		{
			gameObject = GameObject.Find("MainCamera");
		}
		this.commonDialogCamera = gameObject.camera;
		GameObject backgroundObject = UnityEngine.Object.Instantiate(this.backgroundPrefab, Vector3.zero, Quaternion.identity) as GameObject;
		backgroundObject.transform.parent = base.transform;
		this.background = base.GetComponentInChildren<CommonPanelBackground>();
		this.background.CloseButton.Hide(true);
		this.SetDialogSize(CommonDialogWindow.DialogSize.Middle, null, CommonDialogWindow.AlignmentType.Center, false);
	}

	/// <summary>
	/// Example: AutoWide with "a\nb\nc\nd" gives width 360. Its four lines first fit the Middle
	/// entry (7 lines), so the height is 218. Auto sizes split the message, so they need a non-null
	/// message.
	/// </summary>
	public void SetDialogSize(CommonDialogWindow.DialogSize size, string message, CommonDialogWindow.AlignmentType alignmentType, bool isError)
	{
		this.SetDialogSize(this.GetDialogWidth(size), this.GetDialogHeight(size, message), alignmentType, isError);
	}

	/// <summary>
	/// Stops before touching the layout when no camera is found. For Middle (272 x 218) this gives
	/// a viewable area of 232 x 114, a button row at y -69, a text maxWidth of 222 and, for Left
	/// alignment, a text x of -116.
	/// </summary>
	private void SetDialogSize(float dialogWidth, float dialogHeight, CommonDialogWindow.AlignmentType alignmentType, bool isError)
	{
		if (!this.AdjustScreen(isError))
		{
            Debug.Log("CommonDialogWindow.AdjustScreen Error");
			return;
		}
		this.background.Width = dialogWidth;
		this.background.Height = dialogHeight;
		// Reads the size back from the background instead of reusing the arguments, so the layout
		// follows whatever values the background holds.
		float width = this.background.Width;
		float height = this.background.Height;
		this.panelSize = new Vector3(width, height, 0.01f);
		this.scrollList.viewableArea = new Vector2(width - 40f, height - 104f);
		this.scrollList.SetViewableAreaPixelDimensions(this.commonDialogCamera, (int)(width - 40f), (int)(height - 104f));
		base.transform.FindChild("Buttons").transform.localPosition = new Vector3(0f, -(height - 80f) / 2f, -0.1f);
		this.dialogText.spriteText.maxWidth = width - 50f;
		// The cast goes by integer value, so AlignmentType's member order decides which SpriteText
		// alignment is chosen.
		this.dialogText.spriteText.SetAlignment((SpriteText.Alignment_Type)alignmentType);
		// Left text is anchored at its upper-left corner on the left edge of the area inset by 40
		// pixels. Center and Right both anchor upper-center at the middle.
		if (alignmentType == CommonDialogWindow.AlignmentType.Left)
		{
			this.dialogText.spriteText.transform.localPosition = new Vector3(-((this.background.Width - 40f) / 2f), 0f, 0f);
			this.dialogText.spriteText.SetAnchor(SpriteText.Anchor_Pos.Upper_Left);
		}
		else
		{
			this.dialogText.spriteText.transform.localPosition = new Vector3(0f, 0f, 0f);
			this.dialogText.spriteText.SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
		}
	}

	/// <summary>
	/// MiddleWide is not in dialogSizeFormat and takes dialogSizeWideX instead. Each Auto size
	/// borrows a fixed width from the table.
	/// </summary>
	private float GetDialogWidth(CommonDialogWindow.DialogSize dialogSize)
	{
		float result = this.dialogSizeFormat[0].x;
		switch (dialogSize)
		{
		case CommonDialogWindow.DialogSize.Small:
		case CommonDialogWindow.DialogSize.SmallWide:
		case CommonDialogWindow.DialogSize.Middle:
		case CommonDialogWindow.DialogSize.Large:
		case CommonDialogWindow.DialogSize.Wide:
			result = this.dialogSizeFormat[(int)dialogSize].x;
			break;
		case CommonDialogWindow.DialogSize.MiddleWide:
			result = (float)this.dialogSizeWideX;
			break;
		case CommonDialogWindow.DialogSize.Auto:
			result = this.dialogSizeFormat[0].x;
			break;
		case CommonDialogWindow.DialogSize.AutoMiddle:
			result = this.dialogSizeFormat[2].x;
			break;
		case CommonDialogWindow.DialogSize.AutoWide:
			result = this.dialogSizeFormat[4].x;
			break;
		}
		return result;
	}

	/// <summary>
	/// SmallWide is not listed here and keeps the default, dialogSizeFormat[0].y. For Auto sizes, a
	/// message with more lines than the last entry allows matches no entry and also keeps that
	/// default.
	/// </summary>
	private float GetDialogHeight(CommonDialogWindow.DialogSize dialogSize, string message)
	{
		float result = this.dialogSizeFormat[0].y;
		switch (dialogSize)
		{
		case CommonDialogWindow.DialogSize.Small:
		case CommonDialogWindow.DialogSize.Middle:
		case CommonDialogWindow.DialogSize.Large:
		case CommonDialogWindow.DialogSize.Wide:
			result = this.dialogSizeFormat[(int)dialogSize].y;
			break;
		case CommonDialogWindow.DialogSize.MiddleWide:
			result = (float)this.dialogSizeMiddleY;
			break;
		case CommonDialogWindow.DialogSize.Auto:
		case CommonDialogWindow.DialogSize.AutoMiddle:
		case CommonDialogWindow.DialogSize.AutoWide:
		{
			string[] array = message.Split(new char[]
			{
				'\n'
			});
			for (int i = 0; i < this.dialogLine2Size.Length; i++)
			{
				if (array.Length <= this.dialogLine2Size[i].lineCount)
				{
					result = this.dialogSizeFormat[(int)this.dialogLine2Size[i].dialogSize].y;
					break;
				}
			}
			break;
		}
		}
		return result;
	}

	/// <summary>
	/// Removes the listed items whenever the window is disabled.
	/// </summary>
	private void OnDisable()
	{
		this.RemoveItems();
	}

	/// <summary>
	/// Null buttons are skipped and the rest keep their order, so the count decides placement
	/// rather than the parameter position. For example, with button1 null, button2 becomes the
	/// right button.
	/// </summary>
	public void SetDialogData(string message, List<IUIListObject> list, CommonDialogWindow.ICommonDialogButton button1, CommonDialogWindow.ICommonDialogButton button2, CommonDialogWindow.ICommonDialogButton button3)
	{
		List<CommonDialogWindow.ICommonDialogButton> buttons = new List<CommonDialogWindow.ICommonDialogButton>();
		if (button1 != null)
		{
			buttons.Add(button1);
		}
		if (button2 != null)
		{
			buttons.Add(button2);
		}
		if (button3 != null)
		{
			buttons.Add(button3);
		}
		this.SetDialogDataInternal(message, list, buttons, this.defaultModal);
	}

	/// <summary>
	/// Old items are removed first. The given list is then kept by reference, so a later
	/// RemoveItems empties the caller's list too. A null list leaves the window with no items.
	/// </summary>
	private void SetDialogDataInternal(string message, List<IUIListObject> list, List<CommonDialogWindow.ICommonDialogButton> buttonData, bool modal)
	{
		this.RemoveItems();
		if (list != null)
		{
			this.uiObjectList = list;
			this.AddItems(this.uiObjectList);
		}
		this._SetDialogData(message, buttonData, modal);
	}

	private void _SetDialogData(string message, List<CommonDialogWindow.ICommonDialogButton> buttonData, bool modal)
	{
		// Activating the hierarchy comes before the button layout. This turns back on any buttons
		// that HideButton deactivated in an earlier call.
		UIBistateInteractivePanel component = base.GetComponent<UIBistateInteractivePanel>();
		Utility.SetActiveRecursively(component.gameObject, true);
		this.Modal(modal);
		// The order of buttonData maps to right, left, center. Counts other than one to three
		// change no button.
		int count = buttonData.Count;
		if (count != 1)
		{
			if (count != 2)
			{
				if (count == 3)
				{
					this.SetButtonPosition(this.centerButton, 0f);
					this.SetButtonPosition(this.rightButton, 88f);
					this.SetButtonPosition(this.leftButton, -88f);
					this.SetupRightButton(buttonData[0]);
					this.SetupLeftButton(buttonData[1]);
					this.SetupCenterButton(buttonData[2]);
				}
			}
			else
			{
				this.HideButton(this.centerButton);
				this.SetButtonPosition(this.rightButton, 48f);
				this.SetButtonPosition(this.leftButton, -48f);
				this.SetupRightButton(buttonData[0]);
				this.SetupLeftButton(buttonData[1]);
			}
		}
		else
		{
			this.SetButtonPosition(this.centerButton, 0f);
			this.HideButton(this.rightButton);
			this.HideButton(this.leftButton);
			this.SetupCenterButton(buttonData[0]);
		}
		// A message that does not start with a bracketed # tag of six hex digits gets the fixed
		// tag prepended. A message that already starts with one is used as is.
		string empty = string.Empty;
		if (string.IsNullOrEmpty(message))
		{
			this.dialogText.Text = empty;
		}
		else
		{
			if (!Regex.IsMatch(message, "^\\[#[0-9a-fA-F]{6}\\]"))
			{
				this.dialogText.Text = "[#24162A]" + message;
			}
			else
			{
				this.dialogText.Text = message;
			}
		}
	}

	/// <summary>
	/// Each setup labels its button, giving an empty label a term (Accept for center and right,
	/// Decline for left). It also stores the ICommonDialogButton as Data for OnButton.
	/// </summary>
	private void SetupCenterButton(CommonDialogWindow.ICommonDialogButton d)
	{
		this.centerButton.Text = (string.IsNullOrEmpty(d.Text) ? TermDefinition.Instance.Accept : d.Text);
		this.centerButton.Data = d;
		this.centerButton.SetInputDelegate(new EZInputDelegate(this.OnButton));
	}

	private void SetupLeftButton(CommonDialogWindow.ICommonDialogButton d)
	{
		this.leftButton.Text = (string.IsNullOrEmpty(d.Text) ? TermDefinition.Instance.Decline : d.Text);
		this.leftButton.Data = d;
		this.leftButton.SetInputDelegate(new EZInputDelegate(this.OnButton));
	}

	private void SetupRightButton(CommonDialogWindow.ICommonDialogButton d)
	{
		this.rightButton.Text = (string.IsNullOrEmpty(d.Text) ? TermDefinition.Instance.Accept : d.Text);
		this.rightButton.Data = d;
		this.rightButton.SetInputDelegate(new EZInputDelegate(this.OnButton));
	}

	/// <summary>
	/// Only taps count, and only while IsButtonEnable is true. Data is cast back to
	/// ICommonDialogButton, and a missing button or a missing Func does nothing.
	/// </summary>
	private void OnButton(ref POINTER_INFO ptr)
	{
		if (this.IsButtonEnable && ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			IEZDragDrop dragDrop = (IEZDragDrop)ptr.targetObj;
			CommonDialogWindow.ICommonDialogButton commonDialogButton = dragDrop.Data as CommonDialogWindow.ICommonDialogButton;
			if (commonDialogButton != null && commonDialogButton.Func != null)
			{
				commonDialogButton.Func(commonDialogButton.Data);
			}
		}
	}

	/// <summary>
	/// Only the direct children of each item move to this window's layer. The item's own object and
	/// deeper descendants keep their layers.
	/// </summary>
	private void AddItems(List<IUIListObject> list)
	{
		foreach (IUIListObject current in list)
		{
			foreach (Transform current2 in current.transform)
			{
				current2.gameObject.layer = base.gameObject.layer;
			}
			this.scrollList.AddItem(current);
		}
	}

	/// <summary>
	/// Each item is removed with the flag set to true. The list is emptied afterwards, so a second
	/// call returns at once.
	/// </summary>
	private void RemoveItems()
	{
		if (this.uiObjectList.Count <= 0)
		{
			return;
		}

		{
			List<IUIListObject>.Enumerator uis = this.uiObjectList.GetEnumerator();
			while (uis.MoveNext())
			{
				IUIListObject current = uis.Current;
				this.scrollList.RemoveItem(current, true);
			}
		}
		this.uiObjectList.Clear();
	}

	/// <summary>
	/// Right comes first in both overloads. These set controlIsEnabled only and leave
	/// _isButtonEnable alone, so OnButton still acts on enabled buttons.
	/// </summary>
	public void EnableButton(bool isEnableRightButton, bool isEnableLeftButton)
	{
		this.leftButton.GetComponent<UIButton>().controlIsEnabled = isEnableLeftButton;
		this.rightButton.GetComponent<UIButton>().controlIsEnabled = isEnableRightButton;
	}

	public void EnableButton(bool isEnableRightButton)
	{
		this.rightButton.GetComponent<UIButton>().controlIsEnabled = isEnableRightButton;
	}

	/// <summary>
	/// Also unhides the button, so this call is what shows a button. The z value is reset to 0.
	/// </summary>
	private void SetButtonPosition(UIButton button, float x)
	{
		Vector3 localPosition = button.transform.localPosition;
		localPosition.x = x;
		localPosition.z = -0f;
		button.transform.localPosition = localPosition;
		button.Hide(false);
	}

	/// <summary>
	/// Both deactivates the object and hides the control.
	/// </summary>
	private void HideButton(UIButton button)
	{
		Utility.SetActiveRecursively(button.gameObject, false);
		button.Hide(true);
	}

	/// <summary>
	/// When modal, the collider grows to 4800 x 3200, far beyond any dialog size. Otherwise it
	/// matches panelSize, so SetDialogSize must have run first.
	/// </summary>
	private void Modal(bool sw)
	{
		BoxCollider component = base.GetComponent<BoxCollider>();
		Vector3 size = component.size;
		size.x = ((!sw) ? this.panelSize.x : 4800f);
		size.y = ((!sw) ? this.panelSize.y : 3200f);
		component.size = size;
		this.background.Modal = sw;
	}

	/// <summary>
	/// Setting this enables or disables the right control and, if present, the left control. The
	/// center button is not touched, but OnButton still blocks its taps while this is false.
	/// </summary>
	public bool IsButtonEnable
	{
		get
		{
			return this._isButtonEnable;
		}
		set
		{
			this._isButtonEnable = value;
			CommonDialogWindow.ChangeButtonColor(this.rightButton, value);
			if (this.leftButton != null)
			{
				CommonDialogWindow.ChangeButtonColor(this.leftButton, value);
			}
		}
	}

	private static void ChangeButtonColor(UIButton buttton, bool isEnable)
	{
		buttton.controlIsEnabled = isEnable;
	}
}
