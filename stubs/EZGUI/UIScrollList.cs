// Stand-in for the EZ GUI kit: UIScrollList and UIListItemContainer. Drawing and touch scrolling
// are placeholders. The list keeps its items in order under a "mover" child, lays them out one
// after another along its orientation, and keeps the scroll position (0 to 1), the content
// extents and the snapped item; scrolling is immediate. An item the list lets go of without
// destroying it (RemoveItem, ClearList) is unparented and hidden (inactive) until it is added again.
using System.Collections.Generic;
using UnityEngine;

public delegate void ItemSnappedDelegate(IUIListObject item);

public class UIScrollList : MonoBehaviour, IUIObject
{
	public enum ORIENTATION
	{
		HORIZONTAL,
		VERTICAL
	}

	// POSITIVE: the first item at the left or top; NEGATIVE: at the right or bottom.
	public enum DIRECTION
	{
		POSITIVE,
		NEGATIVE
	}

	public ORIENTATION orientation = ORIENTATION.HORIZONTAL;
	public DIRECTION direction = DIRECTION.POSITIVE;
	public Vector2 viewableArea;
	public float itemSpacing;
	public float extraEndSpacing;
	public bool spacingAtEnds = true;
	public bool snap;
	public bool touchScroll = true;
	public UISlider slider;
	public GameObject[] sceneItems = new GameObject[0];
	public object data;

	protected List<IUIListObject> items = new List<IUIListObject>();
	protected GameObject mover;
	protected Vector2 viewableAreaActual;
	protected float itemSpacingActual;
	protected float extraEndSpacingActual;
	protected float contentExtents;
	protected float amtOfPlay;
	protected float scrollPos;
	protected bool isScrolling;
	protected float lastTime;
	protected Rect3D clientClippingRect;
	protected IUIListObject snappedItem;
	protected EZInputDelegate inputDelegate;
	protected ItemSnappedDelegate itemSnappedDel;
	bool m_sizesSet;

	public object Data
	{
		get { return data; }
		set { data = value; }
	}

	public int Count
	{
		get { return items.Count; }
	}

	public float ContentExtents
	{
		get { return contentExtents; }
	}

	public float ScrollPosition
	{
		get { return scrollPos; }
		set { ScrollListTo(value); }
	}

	public IUIListObject SnappedItem
	{
		get { return snappedItem; }
	}

	protected virtual void Awake()
	{
		MakeMover();
	}

	protected virtual void Start()
	{
		SetupCameraAndSizes();
		foreach (GameObject go in sceneItems)
		{
			if (go != null)
			{
				AddItem(go);
			}
		}
		RepositionItems();
	}

	public virtual void OnEnable()
	{
	}

	// A snapping list at rest always rests on an item: one whose snap was turned on after it was
	// scrolled snaps to the item nearest the centre here.
	public virtual void LateUpdate()
	{
		lastTime = Time.realtimeSinceStartup;
		if (snap && snappedItem == null)
		{
			Snap(NearestToCentre());
		}
	}

	protected void MakeMover()
	{
		if (mover == null)
		{
			mover = new GameObject("Mover");
			mover.transform.parent = transform;
			mover.transform.localPosition = Vector3.zero;
			mover.transform.localRotation = Quaternion.identity;
			mover.transform.localScale = Vector3.one;
		}
	}

	public void AddInputDelegate(EZInputDelegate del)
	{
		inputDelegate += del;
	}

	// Stand-in only (no such call in the kit): a tap on the list itself (press, then tap) for its
	// input delegates. Returns false when the list is not active in the hierarchy.
	public bool StandInTap()
	{
		if (!gameObject.activeInHierarchy)
		{
			return false;
		}
		foreach (POINTER_INFO.INPUT_EVENT evt in new[] { POINTER_INFO.INPUT_EVENT.PRESS, POINTER_INFO.INPUT_EVENT.TAP })
		{
			POINTER_INFO ptr = new POINTER_INFO();
			ptr.evt = evt;
			ptr.targetObj = this;
			ptr.devicePos = transform.position;
			ptr.origPos = transform.position;
			if (inputDelegate != null)
			{
				inputDelegate(ref ptr);
			}
		}
		return true;
	}

	public void AddItemSnappedDelegate(ItemSnappedDelegate del)
	{
		itemSnappedDel += del;
	}

	protected void SetupCameraAndSizes()
	{
		m_sizesSet = true;
		viewableAreaActual = viewableArea;
		itemSpacingActual = itemSpacing;
		extraEndSpacingActual = extraEndSpacing;
		CalcClippingRect();
	}

	// The placeholder draws one local unit as one screen pixel, so the camera only gives the size.
	public void SetViewableAreaPixelDimensions(Camera cam, int width, int height)
	{
		viewableArea = new Vector2(width, height);
		SetupCameraAndSizes();
		RepositionItems();
	}

	protected void CalcClippingRect()
	{
		float w = viewableAreaActual.x / 2f;
		float h = viewableAreaActual.y / 2f;
		clientClippingRect = new Rect3D(new Vector3(-w, h, 0f), new Vector3(w, h, 0f), new Vector3(-w, -h, 0f));
	}

	// Items: GameObject form takes the IUIListObject on that object (the object itself is used); the
	// kit's list prefabs carry one, so a blank prefab's copy is asked for a UIListItemContainer.
	public void AddItem(GameObject itemGO)
	{
		IUIListObject item = itemGO.GetComponent<IUIListObject>() ?? itemGO.GetComponent<UIListItemContainer>();
		if (item == null)
		{
			Debug.LogError("The object \"" + itemGO.name + "\" has no list item component.");
			return;
		}
		AddItem(item);
	}

	public void AddItem(IUIListObject item)
	{
		InsertItem(item, items.Count);
	}

	public void InsertItem(IUIListObject item, int position)
	{
		MakeMover();
		if (position < 0)
		{
			position = 0;
		}
		if (position > items.Count)
		{
			position = items.Count;
		}
		item.transform.parent = mover.transform;
		item.transform.localRotation = Quaternion.identity;
		items.Insert(position, item);
		if (!item.gameObject.activeSelf)
		{
			item.gameObject.SetActive(true);
		}
		RepositionItems();
	}

	public IUIListObject GetItem(int index)
	{
		if (index < 0 || index >= items.Count)
		{
			return null;
		}
		return items[index];
	}

	public void RemoveItem(int index, bool destroy)
	{
		if (index < 0 || index >= items.Count)
		{
			return;
		}
		IUIListObject item = items[index];
		items.RemoveAt(index);
		if (snappedItem == item)
		{
			snappedItem = null;
		}
		if (destroy)
		{
			Destroy(item.gameObject);
		}
		else
		{
			item.transform.parent = null;
			item.gameObject.SetActive(false);
		}
		RepositionItems();
	}

	public void RemoveItem(IUIListObject item, bool destroy)
	{
		RemoveItem(items.IndexOf(item), destroy);
	}

	public void ClearList(bool destroy)
	{
		while (items.Count > 0)
		{
			IUIListObject item = items[items.Count - 1];
			items.RemoveAt(items.Count - 1);
			if (destroy)
			{
				Destroy(item.gameObject);
			}
			else
			{
				item.transform.parent = null;
				item.gameObject.SetActive(false);
			}
		}
		snappedItem = null;
		RepositionItems();
		ScrollListTo(0f);
	}

	bool Horizontal
	{
		get { return orientation == ORIENTATION.HORIZONTAL; }
	}

	float ViewLength
	{
		get { return Horizontal ? viewableAreaActual.x : viewableAreaActual.y; }
	}

	static float ItemLength(IUIListObject item, bool horizontal)
	{
		return horizontal ? item.BottomRightEdge.x - item.TopLeftEdge.x : item.TopLeftEdge.y - item.BottomRightEdge.y;
	}

	// Distance along the list from the start of the content to the start of the item.
	float ItemOffset(int index)
	{
		float offset = extraEndSpacingActual + (spacingAtEnds ? itemSpacingActual : 0f);
		for (int i = 0; i < index; i++)
		{
			offset += ItemLength(items[i], Horizontal) + itemSpacingActual;
		}
		return offset;
	}

	// Lays the items out in order, numbers them and updates the content extents.
	protected void RepositionItems()
	{
		if (!m_sizesSet)
		{
			SetupCameraAndSizes();
		}
		bool horizontal = Horizontal;
		float sign = direction == DIRECTION.POSITIVE ? 1f : -1f;
		float start = -ViewLength / 2f;
		float offset = extraEndSpacingActual + (spacingAtEnds ? itemSpacingActual : 0f);
		for (int i = 0; i < items.Count; i++)
		{
			IUIListObject item = items[i];
			item.Index = i;
			float length = ItemLength(item, horizontal);
			Vector3 pos = item.transform.localPosition;
			if (horizontal)
			{
				// The item's leading edge (left edge going right, right edge going left) at the offset.
				pos.x = sign > 0f ? start + offset - item.TopLeftEdge.x : -(start + offset) - item.BottomRightEdge.x;
				pos.y = 0f;
			}
			else
			{
				pos.y = sign > 0f ? -(start + offset) - item.TopLeftEdge.y : start + offset - item.BottomRightEdge.y;
				pos.x = 0f;
			}
			item.transform.localPosition = pos;
			offset += length + (i < items.Count - 1 ? itemSpacingActual : 0f);
		}
		offset += extraEndSpacingActual + (spacingAtEnds ? itemSpacingActual : 0f);
		if (items.Count == 0)
		{
			offset = 0f;
		}
		UpdateContentExtents(offset - contentExtents);
		PlaceMover();
	}

	protected virtual void UpdateContentExtents(float change)
	{
		contentExtents += change;
		amtOfPlay = Mathf.Max(0f, contentExtents - ViewLength);
	}

	// Scrolls to pos (0: start, 1: end) at once; a snapping list snaps to the item nearest the centre.
	public void ScrollListTo(float pos)
	{
		scrollPos = Mathf.Clamp01(pos);
		PlaceMover();
		if (snap)
		{
			Snap(NearestToCentre());
		}
	}

	void PlaceMover()
	{
		MakeMover();
		float shift = scrollPos * amtOfPlay;
		float sign = direction == DIRECTION.POSITIVE ? 1f : -1f;
		if (Horizontal)
		{
			mover.transform.localPosition = new Vector3(-shift * sign, 0f, 0f);
		}
		else
		{
			mover.transform.localPosition = new Vector3(0f, shift * sign, 0f);
		}
		if (slider != null)
		{
			slider.Value = scrollPos;
		}
	}

	// Scrolls so that the item is centred in the view, as far as the content allows. The time of
	// the scroll is a placeholder: the list is there at once.
	public void ScrollToItem(IUIListObject item, float scrollTime)
	{
		int index = items.IndexOf(item);
		if (index < 0)
		{
			return;
		}
		float centre = ItemOffset(index) + ItemLength(item, Horizontal) / 2f;
		float pos = amtOfPlay > 0f ? (centre - ViewLength / 2f) / amtOfPlay : 0f;
		bool snapping = snap;
		snap = false;
		ScrollListTo(pos);
		snap = snapping;
		if (snap)
		{
			Snap(item);
		}
	}

	public void ScrollToItem(int index, float scrollTime)
	{
		IUIListObject item = GetItem(index);
		if (item != null)
		{
			ScrollToItem(item, scrollTime);
		}
	}

	IUIListObject NearestToCentre()
	{
		IUIListObject best = null;
		float bestDist = float.MaxValue;
		float viewCentre = scrollPos * amtOfPlay + ViewLength / 2f;
		for (int i = 0; i < items.Count; i++)
		{
			float centre = ItemOffset(i) + ItemLength(items[i], Horizontal) / 2f;
			float dist = Mathf.Abs(centre - viewCentre);
			if (dist < bestDist)
			{
				bestDist = dist;
				best = items[i];
			}
		}
		return best;
	}

	void Snap(IUIListObject item)
	{
		if (item == null || item == snappedItem)
		{
			return;
		}
		snappedItem = item;
		if (itemSnappedDel != null)
		{
			itemSnappedDel(item);
		}
	}
}

// A list item made of other controls and sprites. Its edges enclose the sprites below it.
public class UIListItemContainer : MonoBehaviour, IUIListObject
{
	public SpriteText spriteText;
	public object data;

	protected int m_index;
	protected List<GameObject> m_children = new List<GameObject>();

	public object Data
	{
		get { return data; }
		set { data = value; }
	}

	public int Index
	{
		get { return m_index; }
		set { m_index = value; }
	}

	public SpriteText TextObj
	{
		get
		{
			if (spriteText == null)
			{
				spriteText = GetComponentInChildren<SpriteText>();
			}
			return spriteText;
		}
	}

	public string Text
	{
		get { return TextObj != null ? TextObj.Text : ""; }
		set
		{
			if (TextObj == null)
			{
				GameObject go = new GameObject("text");
				go.transform.parent = transform;
				go.transform.localPosition = new Vector3(0f, 0f, -0.1f);
				spriteText = go.AddComponent<SpriteText>();
			}
			spriteText.Text = value;
		}
	}

	// The SpriteText below this item on the object of that name.
	public SpriteText GetTextElement(string elementName)
	{
		foreach (SpriteText t in GetComponentsInChildren<SpriteText>(true))
		{
			if (t.name == elementName)
			{
				return t;
			}
		}
		return null;
	}

	public void AddChild(GameObject go)
	{
		if (!m_children.Contains(go))
		{
			m_children.Add(go);
		}
	}

	// Corners of the box round the sprites below this item, in this item's local space.
	void FindEdges(out Vector2 topLeft, out Vector2 bottomRight)
	{
		bool any = false;
		float left = 0f, right = 0f, top = 0f, bottom = 0f;
		foreach (SpriteRoot s in GetComponentsInChildren<SpriteRoot>())
		{
			Vector3 p = transform.InverseTransformPoint(s.transform.position);
			float l = p.x - s.width / 2f, r = p.x + s.width / 2f;
			float t = p.y + s.height / 2f, b = p.y - s.height / 2f;
			if (!any)
			{
				left = l; right = r; top = t; bottom = b;
				any = true;
			}
			else
			{
				left = Mathf.Min(left, l); right = Mathf.Max(right, r);
				top = Mathf.Max(top, t); bottom = Mathf.Min(bottom, b);
			}
		}
		topLeft = new Vector2(left, top);
		bottomRight = new Vector2(right, bottom);
	}

	public Vector2 TopLeftEdge
	{
		get
		{
			Vector2 tl, br;
			FindEdges(out tl, out br);
			return tl;
		}
	}

	public Vector2 BottomRightEdge
	{
		get
		{
			Vector2 tl, br;
			FindEdges(out tl, out br);
			return br;
		}
	}
}
