// Stand-in for the EZ GUI kit: the panels (UIPanelBase, UIPanel, UIBistateInteractivePanel) and
// UIPanelManager. Transitions are placeholders that take no time: a panel brought in is activated at
// once; a dismissed one lives through the frame, as its transition does, and goes inactive in the
// next frame's coroutine step (after Start and Update) unless it is brought in again first. The
// manager shows one panel at a time and keeps which one.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EZAnimParams
{
	public float duration;
}

public class EZTransition
{
	public EZAnimParams[] animParams = { new EZAnimParams() };
}

public class EZTransitionList
{
	public EZTransition[] list;

	public EZTransitionList(int count)
	{
		list = new EZTransition[count];
		for (int i = 0; i < count; i++)
		{
			list[i] = new EZTransition();
		}
	}
}

public class UIPanelBase : MonoBehaviour
{
	public int index;

	// One transition for each UIPanelManager.SHOW_MODE (scene data; only kept here).
	protected EZTransitionList transitions = new EZTransitionList(6);
	protected List<GameObject> m_children = new List<GameObject>();
	bool m_dismissing;

	public EZTransitionList Transitions
	{
		get { return transitions; }
	}

	public bool IsTransitioning
	{
		get { return false; }
	}

	public virtual void StartTransition(UIPanelManager.SHOW_MODE mode)
	{
		switch (mode)
		{
		case UIPanelManager.SHOW_MODE.FORWARD_IN:
		case UIPanelManager.SHOW_MODE.BACK_IN:
		case UIPanelManager.SHOW_MODE.SELECTIVE_IN:
			m_dismissing = false;
			gameObject.SetActive(true);
			break;
		default:
			m_dismissing = true;
			if (gameObject.activeInHierarchy)
			{
				StartCoroutine(EndDismissal());
			}
			else
			{
				gameObject.SetActive(false);
			}
			break;
		}
	}

	IEnumerator EndDismissal()
	{
		yield return null;
		if (m_dismissing)
		{
			m_dismissing = false;
			gameObject.SetActive(false);
		}
	}

	public virtual void BringIn()
	{
		StartTransition(UIPanelManager.SHOW_MODE.FORWARD_IN);
	}

	public virtual void Dismiss()
	{
		StartTransition(UIPanelManager.SHOW_MODE.FORWARD_OUT);
	}

	public void AddChild(GameObject go)
	{
		if (!m_children.Contains(go))
		{
			m_children.Add(go);
		}
	}

	public void RemoveChild(GameObject go)
	{
		m_children.Remove(go);
	}
}

public class UIPanel : UIPanelBase
{
}

// A panel with two states, revealed and hidden.
public class UIBistateInteractivePanel : UIPanelBase
{
	public bool dismissOnOutsideClick = true;
	public bool dismissOnPeerClick = true;

	public void Reveal()
	{
		BringIn();
	}

	public void Hide()
	{
		Dismiss();
	}
}

public class UIPanelManager : MonoBehaviour
{
	public enum SHOW_MODE
	{
		FORWARD_IN,
		FORWARD_OUT,
		BACK_IN,
		BACK_OUT,
		SELECTIVE_IN,
		SELECTIVE_OUT
	}

	protected List<UIPanelBase> panels = new List<UIPanelBase>();
	protected UIPanelBase curPanel;
	bool m_scanned;

	public UIPanelBase CurrentPanel
	{
		get { return curPanel; }
	}

	// The panels are the ones on the manager's children and the ones added with AddChild.
	void Scan()
	{
		if (m_scanned)
		{
			return;
		}
		m_scanned = true;
		for (int i = 0; i < transform.childCount; i++)
		{
			UIPanelBase p = transform.GetChild(i).GetComponent<UIPanelBase>();
			if (p != null && !panels.Contains(p))
			{
				panels.Add(p);
			}
		}
	}

	public void AddChild(GameObject go)
	{
		UIPanelBase p = go.GetComponent<UIPanelBase>();
		if (p != null && !panels.Contains(p))
		{
			panels.Add(p);
		}
	}

	public void RemoveChild(GameObject go)
	{
		UIPanelBase p = go.GetComponent<UIPanelBase>();
		if (p != null)
		{
			panels.Remove(p);
			if (curPanel == p)
			{
				curPanel = null;
			}
		}
	}

	UIPanelBase FindPanel(int panelIndex)
	{
		Scan();
		panels.RemoveAll(p => p == null);
		foreach (UIPanelBase p in panels)
		{
			if (p.index == panelIndex)
			{
				return p;
			}
		}
		return null;
	}

	// Dismisses the current panel and brings in this one.
	public void BringIn(UIPanelBase panel)
	{
		if (panel == null)
		{
			return;
		}
		Scan();
		if (!panels.Contains(panel))
		{
			panels.Add(panel);
		}
		bool back = curPanel != null && panel.index < curPanel.index;
		if (curPanel != null && curPanel != panel)
		{
			curPanel.StartTransition(back ? SHOW_MODE.BACK_OUT : SHOW_MODE.FORWARD_OUT);
		}
		curPanel = panel;
		panel.StartTransition(back ? SHOW_MODE.BACK_IN : SHOW_MODE.FORWARD_IN);
	}

	public void BringIn(int panelIndex)
	{
		BringIn(FindPanel(panelIndex));
	}

	// A panel brought in shows at once here, so this is BringIn.
	public void BringInImmediate(int panelIndex)
	{
		BringIn(panelIndex);
	}

	public void Dismiss()
	{
		if (curPanel != null)
		{
			curPanel.StartTransition(SHOW_MODE.FORWARD_OUT);
			curPanel = null;
		}
	}

	// Brings in the panel with the next higher index (the first one when none is shown).
	public bool MoveForward()
	{
		UIPanelBase next = Neighbour(true);
		if (next == null)
		{
			return false;
		}
		BringIn(next);
		return true;
	}

	// Brings in the panel with the next lower index.
	public bool MoveBack()
	{
		UIPanelBase prev = Neighbour(false);
		if (prev == null)
		{
			return false;
		}
		BringIn(prev);
		return true;
	}

	UIPanelBase Neighbour(bool forward)
	{
		Scan();
		panels.RemoveAll(p => p == null);
		UIPanelBase best = null;
		foreach (UIPanelBase p in panels)
		{
			if (curPanel == null)
			{
				if (forward && (best == null || p.index < best.index))
				{
					best = p;
				}
			}
			else if (forward ? p.index > curPanel.index && (best == null || p.index < best.index)
				: p.index < curPanel.index && (best == null || p.index > best.index))
			{
				best = p;
			}
		}
		return best;
	}
}
