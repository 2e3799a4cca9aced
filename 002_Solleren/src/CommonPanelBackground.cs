/*
 * Lays out a panel of width × height: the title sits near the top-left, the close button near the
 * top-right, and the background sprite gets the full size. It also shows or hides a modal screen
 * and sizes the box collider to match. Awake, OnEnable and the Width and Height setters all rerun
 * the full layout, while the Modal setter reruns only SetModal.
 */
using UnityEngine;

public class CommonPanelBackground : MonoBehaviour
{
	private const float titleOffsetX = 26;
	private const float titleOffsetY = 15;
	private const float buttonOffsetX = 16;
	private const float buttonOffsetY = 16;
	private const float buttonSidePanelOffsetX = 3;
	private const float colliderPadding = 10;

	[SerializeField]
	private float width;

	[SerializeField]
	private float height;

	[SerializeField]
	private SpriteText title;

	[SerializeField]
	private UIButton closeButton;

	[SerializeField]
	private SimpleSprite modalScreen;

	[SerializeField]
	private bool sidePanel;

	[SerializeField]
	private bool modal;

	[SerializeField]
	private bool useCollider = true;

	public float Width
	{
		get { return width; }
		set 
		{
			width = value;
			Reconstruction();
		}
	}

	public float Height
	{
		get { return height; }
		set 
		{
			height = value; 
			Reconstruction();
		}
	}

	public string Title
	{
		get { return title.Text; }
		set { title.Text = value; }
	}

	public UIButton CloseButton
	{
		get
		{
			return closeButton;
		}
	}

	public bool Modal
	{
		get { return modal; }
		set 
		{
			modal = value; 
			SetModal();
		}
	}

	private void Awake()
    {
		Reconstruction();
	}

	private void OnDestroy()
	{
		title = null;
		closeButton = null;
		modalScreen = null;
	}

	private void Reconstruction()
	{
		var titlePos = title.transform.localPosition;
		// Example: width 400 and height 300 put the title at (-174, 135) and the close button at
		// (184, 134), or at x = 181 for a side panel.
		titlePos.x = -(width / 2 - titleOffsetX);
		titlePos.y = height / 2 - titleOffsetY;
		title.transform.localPosition = titlePos;

		var buttonPos = closeButton.transform.localPosition;
		var buttonOffset = sidePanel ? buttonOffsetX + buttonSidePanelOffsetX : buttonOffsetX;
		buttonPos.x = width / 2 - buttonOffset;
		buttonPos.y = height / 2 - buttonOffsetY;
		closeButton.transform.localPosition = buttonPos;

		var background = this.gameObject.GetComponent<UISlicedSprite>();
		if(background != null)
			background.SetSize( width, height );

		var background2 = this.gameObject.GetComponent<SimpleSprite>();
		if(background2 != null)
			background2.SetSize( width, height );

		SetModal();
	}

	private void OnEnable()
	{
		Reconstruction();
		SetModal();
	}

	/// <summary>
	/// Needs modalScreen and a BoxCollider on this object. Modal panels get a 4800 × 3200 collider
	/// that catches taps far beyond the panel. Otherwise the collider is the panel size minus 10,
	/// for example 390 × 290, and with useCollider off it is disabled.
	/// </summary>
	private void SetModal()
	{	
		modalScreen.Hide(!modal);	
		Utility.SetActiveRecursively(modalScreen.gameObject, modal);

		var boxCollider = GetComponent<BoxCollider>();
		if(useCollider)
		{
			boxCollider.enabled = true;
			if(modal)
			{
				boxCollider.size = new Vector3(4800, 3200, 0.01f);
			}
			else
			{
				boxCollider.size = new Vector3(width - colliderPadding, height - colliderPadding, 0.01f);
			}
		}
		else
		{
			boxCollider.enabled = false;
		}
	}
}
