/*
 * Builds one list-item button on demand: Create instantiates the normal or radio prefab as a
 * child, sizes it, and places its single-line text by anchor. The two shorter overloads use
 * MiddleLeft, and the first also uses the serialized size.
 */
using System;
using UnityEngine;

public class CommonListItemButton : MonoBehaviour
{
	public enum ButtonType
	{
		Normal,
		Radio
	}

	public enum AnchorPos
	{
		Middle_Left,
		Middle_Center,
		Middle_Right
	}

	private const float textOffsetX = 12f;

	private const float textPaddingX = 30f;

	[SerializeField]
	private GameObject normalButtonPrefab;

	[SerializeField]
	private GameObject radioButtonPrefab;

	[SerializeField]
	private bool useParentForGrouping;

	[SerializeField]
	private int groupId;

	[SerializeField]
	private Vector2 size = new Vector2(180f, 40f);

	public CommonUIRadioBtn RadioButton
	{
		get;
		set;
	}

	public CommonUIButton NormalButton
	{
		get;
		set;
	}

	public CommonListItemButton Create(CommonListItemButton.ButtonType type)
	{
		this.Create(type, this.size, TextAnchor.MiddleLeft);
		return this;
	}

	public CommonListItemButton Create(CommonListItemButton.ButtonType type, Vector2 size)
	{
		this.Create(type, size, TextAnchor.MiddleLeft);
		return this;
	}

	/// <summary>
	/// Only the property for the chosen type is set. The other keeps any earlier value.
	/// </summary>
	public CommonListItemButton Create(CommonListItemButton.ButtonType type, Vector2 size, TextAnchor anchor)
	{
		GameObject gameObject = null;
		switch (type)
		{
		case CommonListItemButton.ButtonType.Normal:
			gameObject = (UnityEngine.Object.Instantiate(this.normalButtonPrefab) as GameObject);
			this.NormalButton = gameObject.GetComponent<CommonUIButton>();
			break;
		case CommonListItemButton.ButtonType.Radio:
			gameObject = (UnityEngine.Object.Instantiate(this.radioButtonPrefab) as GameObject);
			this.RadioButton = gameObject.GetComponent<CommonUIRadioBtn>();
			// Without parent grouping, the radio button joins the group given by the serialized
			// groupId.
			if (!this.useParentForGrouping)
			{
				this.RadioButton.useParentForGrouping = false;
				this.RadioButton.SetGroup(this.groupId);
			}
			else
			{
				this.RadioButton.useParentForGrouping = true;
			}
			break;
		}
		gameObject.transform.parent = base.transform;
		AutoSpriteControlBase component = gameObject.GetComponent<AutoSpriteControlBase>();
		component.SetSize(size.x, size.y);
		float x = 0f;
		// Text sits 12 pixels inside the chosen edge and may use the width minus 30. Example: size
		// 180 x 40 with MiddleLeft gives a text x of -78 and a maxWidth of 150. The vertical part
		// of the anchor is ignored, so UpperLeft and LowerLeft lay out the same way.
		switch (anchor)
		{
		case TextAnchor.UpperLeft:
		case TextAnchor.MiddleLeft:
		case TextAnchor.LowerLeft:
			component.spriteText.anchor = SpriteText.Anchor_Pos.Middle_Left;
			x = -(size.x / 2f - 12f);
			break;
		case TextAnchor.UpperCenter:
		case TextAnchor.MiddleCenter:
		case TextAnchor.LowerCenter:
			component.spriteText.anchor = SpriteText.Anchor_Pos.Middle_Center;
			x = 0f;
			break;
		case TextAnchor.UpperRight:
		case TextAnchor.MiddleRight:
		case TextAnchor.LowerRight:
			component.spriteText.anchor = SpriteText.Anchor_Pos.Middle_Right;
			x = size.x / 2f - 12f;
			break;
		}
		component.spriteText.transform.localPosition = new Vector3(x, 0f, -0.1f);
		component.spriteText.maxWidth = size.x - 30f;
		component.spriteText.multiline = false;
		return this;
	}
}
