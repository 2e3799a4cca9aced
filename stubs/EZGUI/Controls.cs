// Stand-in for the EZ GUI kit: the controls (AutoSpriteControlBase, UIButton, UIListItem,
// UIRadioBtn, UIStateToggleBtn, UIProgressBar, UISlider, UIScrollKnob, UITextField).
// Drawing is a placeholder. The controls keep their state, and a tap, release or drag (delivered by
// the stand-in-only StandInTap / StandInRelease / StandInInput, or EZGUIStandIn.Tap / Release) runs
// what the kit runs: the control's own change
// (state, value, toggle, focus), then the input delegates the game set, then the value-changed
// delegates and the method named by methodToInvoke on scriptWithMethodToInvoke (through the
// engine's MonoBehaviour.Invoke, after `delay` seconds).
using System.Collections.Generic;
using UnityEngine;

public class AutoSpriteControlBase : AutoSpriteBase, IUIObject
{
	public string text = "";
	public float textOffsetZ = -0.1f;
	public SpriteText spriteText;
	public object data;

	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	public POINTER_INFO.INPUT_EVENT whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
	public float delay;

	// Sprites drawn with the control (scene data; the game sets layer 0 of its buttons).
	public SpriteRoot[] layers = new SpriteRoot[1];

	protected bool m_controlIsEnabled = true;
	protected EZInputDelegate inputDelegate;
	protected EZValueChangedDelegate changeDelegate;

	public virtual string Text
	{
		get { return text; }
		set
		{
			text = value ?? "";
			if (spriteText == null)
			{
				CreateSpriteText();
			}
			spriteText.Text = text;
		}
	}

	public object Data
	{
		get { return data; }
		set { data = value; }
	}

	public virtual bool controlIsEnabled
	{
		get { return m_controlIsEnabled; }
		set { m_controlIsEnabled = value; }
	}

	// The label of a control lives on a child object, made when a text is first set.
	protected void CreateSpriteText()
	{
		GameObject go = new GameObject("text");
		go.transform.parent = transform;
		go.transform.localPosition = new Vector3(0f, 0f, textOffsetZ);
		spriteText = go.AddComponent<SpriteText>();
		spriteText.offsetZ = textOffsetZ;
	}

	public override void Hide(bool tf)
	{
		base.Hide(tf);
		if (spriteText != null)
		{
			spriteText.Hide(tf);
		}
	}

	public void SetInputDelegate(EZInputDelegate del)
	{
		inputDelegate = del;
	}

	public void AddInputDelegate(EZInputDelegate del)
	{
		inputDelegate += del;
	}

	public void SetValueChangedDelegate(EZValueChangedDelegate del)
	{
		changeDelegate = del;
	}

	public void AddValueChangedDelegate(EZValueChangedDelegate del)
	{
		changeDelegate += del;
	}

	// Hands the pointer event to the game's input delegates.
	public virtual void OnInput(ref POINTER_INFO ptr)
	{
		if (inputDelegate != null)
		{
			inputDelegate(ref ptr);
		}
	}

	protected void CallChangeDelegate()
	{
		if (changeDelegate != null)
		{
			changeDelegate(this);
		}
	}

	// Calls the method the scene named on the script it named, as the kit does for a tap.
	protected void InvokeMethod()
	{
		if (scriptWithMethodToInvoke != null && !string.IsNullOrEmpty(methodToInvoke))
		{
			scriptWithMethodToInvoke.Invoke(methodToInvoke, delay);
		}
	}

	// Stand-in only (no such call in the kit): delivers one pointer event to this control, as the
	// kit's input manager would, with the pointer on the control. Returns false when the control
	// takes no input (disabled, hidden, or not active in the hierarchy).
	public bool StandInInput(POINTER_INFO.INPUT_EVENT evt)
	{
		return StandInInput(evt, transform.position, transform.position);
	}

	// Stand-in only: the same, with the pointer at devicePos after it was pressed at origPos.
	public bool StandInInput(POINTER_INFO.INPUT_EVENT evt, Vector3 origPos, Vector3 devicePos)
	{
		if (!controlIsEnabled || IsHidden() || !gameObject.activeInHierarchy)
		{
			return false;
		}
		POINTER_INFO ptr = new POINTER_INFO();
		ptr.evt = evt;
		ptr.targetObj = this;
		ptr.devicePos = devicePos;
		ptr.origPos = origPos;
		OnInput(ref ptr);
		return true;
	}

	// Stand-in only: a tap on this control (press, then tap).
	public bool StandInTap()
	{
		if (!StandInInput(POINTER_INFO.INPUT_EVENT.PRESS))
		{
			return false;
		}
		return StandInInput(POINTER_INFO.INPUT_EVENT.TAP);
	}

	// Stand-in only: a touch lifted over this control after it moved (press, then release). Nothing
	// is drawn, so the finger is taken to be at the screen's centre.
	public bool StandInRelease()
	{
		Vector3 centre = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
		if (!StandInInput(POINTER_INFO.INPUT_EVENT.PRESS, centre, centre))
		{
			return false;
		}
		return StandInInput(POINTER_INFO.INPUT_EVENT.RELEASE, centre, centre);
	}
}

public class UIButton : AutoSpriteControlBase
{
	public enum CONTROL_STATE
	{
		NORMAL,
		OVER,
		ACTIVE,
		DISABLED
	}

	protected CONTROL_STATE m_ctrlState = CONTROL_STATE.NORMAL;

	public CONTROL_STATE controlState
	{
		get { return m_ctrlState; }
	}

	public override bool controlIsEnabled
	{
		get { return m_controlIsEnabled; }
		set
		{
			m_controlIsEnabled = value;
			SetControlState(value ? CONTROL_STATE.NORMAL : CONTROL_STATE.DISABLED);
		}
	}

	public virtual void SetControlState(CONTROL_STATE s)
	{
		m_ctrlState = s;
	}

	public override void OnInput(ref POINTER_INFO ptr)
	{
		switch (ptr.evt)
		{
		case POINTER_INFO.INPUT_EVENT.PRESS:
		case POINTER_INFO.INPUT_EVENT.DRAG:
			SetControlState(CONTROL_STATE.ACTIVE);
			break;
		case POINTER_INFO.INPUT_EVENT.TAP:
		case POINTER_INFO.INPUT_EVENT.RELEASE:
		case POINTER_INFO.INPUT_EVENT.RELEASE_OFF:
		case POINTER_INFO.INPUT_EVENT.MOVE_OFF:
			SetControlState(CONTROL_STATE.NORMAL);
			break;
		}
		base.OnInput(ref ptr);
		if (ptr.evt == whenToInvoke)
		{
			InvokeMethod();
		}
	}
}

// The knob of a slider.
public class UIScrollKnob : UIButton
{
}

// A button that is an item of a UIScrollList.
public class UIListItem : UIButton, IUIListObject
{
	protected int m_index;

	public int Index
	{
		get { return m_index; }
		set { m_index = value; }
	}

	public Vector2 TopLeftEdge
	{
		get { return new Vector2(-width / 2f, height / 2f); }
	}

	public Vector2 BottomRightEdge
	{
		get { return new Vector2(width / 2f, -height / 2f); }
	}
}

public class UIRadioBtn : AutoSpriteControlBase
{
	public enum CONTROL_STATE
	{
		True,
		False,
		Disabled
	}

	// Buttons of one group switch each other off. The group is the parent object, or the number
	// given to SetGroup.
	static readonly List<UIRadioBtn> s_buttons = new List<UIRadioBtn>();

	public bool useParentForGrouping = true;
	public int radioGroup;

	protected bool btnValue;
	protected CONTROL_STATE state = CONTROL_STATE.False;
	protected int m_stateIndex = (int)CONTROL_STATE.False;
	bool m_registered;

	public bool Value
	{
		get { return btnValue; }
		set
		{
			Register();
			btnValue = value;
			if (value)
			{
				foreach (UIRadioBtn other in s_buttons.ToArray())
				{
					if (other == null)
					{
						s_buttons.Remove(other);
					}
					else if (other != this && other.btnValue && SameGroup(other))
					{
						other.btnValue = false;
						other.SetButtonState(false);
					}
				}
			}
			SetButtonState(false);
		}
	}

	public override bool controlIsEnabled
	{
		get { return m_controlIsEnabled; }
		set
		{
			m_controlIsEnabled = value;
			SetButtonState(false);
		}
	}

	public void SetGroup(int groupId)
	{
		radioGroup = groupId;
		Register();
	}

	void Register()
	{
		if (!m_registered)
		{
			m_registered = true;
			s_buttons.Add(this);
		}
	}

	bool SameGroup(UIRadioBtn other)
	{
		if (useParentForGrouping || other.useParentForGrouping)
		{
			return useParentForGrouping && other.useParentForGrouping && transform.parent == other.transform.parent;
		}
		return radioGroup == other.radioGroup;
	}

	// Shows the state layer with this index (0 on, 1 off, 2 disabled); the value is not changed.
	public virtual void SetState(int index)
	{
		m_stateIndex = index;
	}

	// Brings the shown state in line with the value and the enabled flag.
	protected virtual void SetButtonState(bool suppressTransition)
	{
		state = controlIsEnabled ? (btnValue ? CONTROL_STATE.True : CONTROL_STATE.False) : CONTROL_STATE.Disabled;
		SetState((int)state);
	}

	public override void OnInput(ref POINTER_INFO ptr)
	{
		bool changed = false;
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && !btnValue)
		{
			Value = true;
			changed = true;
		}
		base.OnInput(ref ptr);
		if (changed)
		{
			CallChangeDelegate();
		}
		if (ptr.evt == whenToInvoke)
		{
			InvokeMethod();
		}
	}

	protected virtual void OnDestroy()
	{
		s_buttons.Remove(this);
	}
}

public class UIStateToggleBtn : AutoSpriteControlBase
{
	// The state names are scene data: a state gets the first name set on it by SetToggleState(string).
	public List<string> stateNames = new List<string> { null, null };

	protected int curStateIndex;

	public int StateNum
	{
		get { return curStateIndex; }
	}

	public string StateName
	{
		get { return curStateIndex < stateNames.Count ? stateNames[curStateIndex] : null; }
	}

	public virtual void SetToggleState(int s, bool suppressTransition)
	{
		if (s < 0)
		{
			s = 0;
		}
		while (stateNames.Count <= s)
		{
			stateNames.Add(null);
		}
		curStateIndex = s;
	}

	public void SetToggleState(int s)
	{
		SetToggleState(s, false);
	}

	public void SetToggleState(string stateName)
	{
		int s = stateNames.IndexOf(stateName);
		if (s < 0)
		{
			s = stateNames.IndexOf(null);
			if (s < 0)
			{
				s = stateNames.Count;
				stateNames.Add(stateName);
			}
			else
			{
				stateNames[s] = stateName;
			}
		}
		SetToggleState(s);
	}

	// Moves to the next state and returns it.
	public int ToggleState()
	{
		SetToggleState((curStateIndex + 1) % stateNames.Count);
		return curStateIndex;
	}

	// Disables the control; the toggle state is kept.
	protected void DisableMe()
	{
		m_controlIsEnabled = false;
	}

	public override void OnInput(ref POINTER_INFO ptr)
	{
		bool changed = false;
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			ToggleState();
			changed = true;
		}
		base.OnInput(ref ptr);
		if (changed)
		{
			CallChangeDelegate();
		}
		if (ptr.evt == whenToInvoke)
		{
			InvokeMethod();
		}
	}
}

public class UIProgressBar : AutoSpriteControlBase
{
	protected float m_value;

	public float Value
	{
		get { return m_value; }
		set { m_value = Mathf.Clamp01(value); }
	}
}

public class UISlider : AutoSpriteControlBase
{
	public float defaultValue;
	public Vector2 knobSize = new Vector2(16f, 16f);
	public float stopKnobFromEdge;
	public SpriteRoot[] knobLayers = new SpriteRoot[0];

	protected UIScrollKnob knob;
	protected float m_value;

	public float Value
	{
		get { return m_value; }
		set
		{
			m_value = Mathf.Clamp01(value);
			PlaceKnob();
		}
	}

	public virtual void Start()
	{
		if (knob == null)
		{
			GameObject go = new GameObject(name + " - Knob");
			go.transform.parent = transform;
			go.transform.localPosition = CalcKnobStartPos();
			knob = go.AddComponent<UIScrollKnob>();
			knob.SetSize(knobSize.x, knobSize.y);
		}
		m_value = Mathf.Clamp01(defaultValue);
		PlaceKnob();
	}

	// Local position of the knob at value 0: the left end of the bar, less the edge margin.
	protected Vector3 CalcKnobStartPos()
	{
		return new Vector3(-width / 2f + stopKnobFromEdge, 0f, -0.1f);
	}

	void PlaceKnob()
	{
		if (knob != null)
		{
			float travel = width - stopKnobFromEdge * 2f;
			knob.transform.localPosition = CalcKnobStartPos() + new Vector3(travel * m_value, 0f, 0f);
		}
	}

	// Stand-in only: the player drags the knob to a value (0 to 1).
	public void StandInSlide(float value)
	{
		if (!controlIsEnabled || IsHidden() || !gameObject.activeInHierarchy)
		{
			return;
		}
		Value = value;
		CallChangeDelegate();
	}
}

public class UITextField : AutoSpriteControlBase, IKeyFocusable
{
	public delegate void FocusDelegate(UITextField field);
	public delegate void CommitDelegate(IKeyFocusable control);
	public delegate string ValidationDelegate(UITextField field, string text, ref int insertionPoint);

	public int maxLength;
	public TouchScreenKeyboardType type = TouchScreenKeyboardType.Default;
	public bool commitOnLostFocus;

	protected FocusDelegate focusDelegate;
	protected CommitDelegate commitDelegate;
	protected ValidationDelegate validationDelegate;

	public void SetFocusDelegate(FocusDelegate del)
	{
		focusDelegate = del;
	}

	public void SetCommitDelegate(CommitDelegate del)
	{
		commitDelegate = del;
	}

	public void SetValidationDelegate(ValidationDelegate del)
	{
		validationDelegate = del;
	}

	public override void OnInput(ref POINTER_INFO ptr)
	{
		base.OnInput(ref ptr);
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (focusDelegate != null)
			{
				focusDelegate(this);
			}
			InvokeMethod();
		}
	}

	// Stand-in only: the player types newText on the keyboard and closes it. The text is cut to
	// maxLength and passed through the validation delegate; then the value-changed and commit
	// delegates run.
	public void StandInType(string newText)
	{
		if (!controlIsEnabled || IsHidden() || !gameObject.activeInHierarchy)
		{
			return;
		}
		if (focusDelegate != null)
		{
			focusDelegate(this);
		}
		string s = newText ?? "";
		if (maxLength > 0 && s.Length > maxLength)
		{
			s = s.Substring(0, maxLength);
		}
		if (validationDelegate != null)
		{
			int insertion = s.Length;
			s = validationDelegate(this, s, ref insertion) ?? "";
		}
		Text = s;
		CallChangeDelegate();
		if (commitDelegate != null)
		{
			commitDelegate(this);
		}
	}
}
