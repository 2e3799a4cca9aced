/*
 * Guide panel that, on Start, fills its scroll list with one guide item and, when a prefab is set,
 * a more-help button item. It then wires the close button to hide the panel and sets the title.
 * Subclasses supply the title and the more-help tap through the virtual hooks.
 */
using System;
using UnityEngine;

public class CommonGuidePanel : MonoBehaviour
{
	[SerializeField]
	private CommonUIScrollList scrollList;

	[SerializeField]
	private GameObject guideListItemPrefab;

	[SerializeField]
	private GameObject moreHelpButtonListItemPrefab;

	[SerializeField]
	private CommonPanelBackground background;

	private void Start()
	{
		this.AddListItems();
		this.background.CloseButton.SetInputDelegate(new EZInputDelegate(this.OnCloseButton));
		this.background.Title = this.GetBackgroundTitle();
	}

	private void AddListItems()
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(this.guideListItemPrefab) as GameObject;
		this.scrollList.AddItem(gameObject);
		if (this.moreHelpButtonListItemPrefab != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(this.moreHelpButtonListItemPrefab) as GameObject;
			UIButton componentInChildren = gameObject2.transform.GetComponentInChildren<UIButton>();
			componentInChildren.SetInputDelegate(new EZInputDelegate(this.OnMoreHelpButton));
			this.scrollList.AddItem(gameObject2);
		}
	}

	public virtual void Open()
	{
		Utility.SetActiveRecursively(base.gameObject, true);
	}

	public virtual void Close()
	{
		Utility.SetActiveRecursively(base.gameObject, false);
	}

	private void OnCloseButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			this.Close();
		}
	}

	/// <summary>
	/// By default the title is empty and a more-help tap does nothing. A subclass overrides both.
	/// </summary>
	protected virtual string GetBackgroundTitle()
	{
		return string.Empty;
	}

	protected virtual void OnMoreHelpButton(ref POINTER_INFO ptr)
	{
	}
}
