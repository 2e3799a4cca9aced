/*
 * Moves a card object under the pointer while a drag is active, and can instead ease it from its
 * current position toward targetPos. CardDragStart picks either a reused thumbnail copy, filled
 * from the source card's view model, or the passed card itself. Update then calls UpdateCardDrag
 * every frame: state 0 follows the pointer, and state 1, entered through CardDragReverse, runs
 * UpdateCardMove until the move completes. CardDragEnd and CardDragDestroy stop the drag. While
 * dragging, the card's scale gets a short sine-shaped bump.
 */
using System;
using UnityEngine;

public class CardDragView : MonoBehaviour
{
	/// <summary>
	/// Holds the object being moved, its start and target positions, and a progress value delta
	/// that UpdateCardMove keeps within 0..1.
	/// </summary>
	public class CardMoveStruct
	{
		public GameObject gameObject;

		public Vector3 startPos;

		public Vector3 targetPos;

		public float delta;
	}

	[SerializeField]
	private GameObject cardThumbnailPrefab;

	[SerializeField]
	private float fitSpeed = 0.4f;

	/// <summary>
	/// A single thumbnail instance created in Awake and reused by every CardDragStart call with
	/// isCreate set; it is hidden until needed.
	/// </summary>
	private GameObject dragCardGameObject;

	/// <summary>
	/// 0 follows the pointer; 1 eases toward targetPos.
	/// </summary>
	private int state;

	/// <summary>
	/// Drives the scale bump. It is reset to 0 on each drag start and raised by 0.2 per update, up
	/// to 1.
	/// </summary>
	private float dir;

	private Vector2 cardSize;

	private CardDragView.CardMoveStruct cardMoveStruct = new CardDragView.CardMoveStruct();

	public bool isDrag
	{
		get;
		private set;
	}

	private void Awake()
	{
		this.dragCardGameObject = (UnityEngine.Object.Instantiate(this.cardThumbnailPrefab) as GameObject);
		Utility.SetActive(this.dragCardGameObject, false);
		this.isDrag = false;
	}

	private void Update()
	{
		this.UpdateCardDrag();
	}

	/// <summary>
	/// Resets state and progress, chooses the object to move, hides its "Button" child and reads
	/// its size from "Illust". It then runs one update at once, so the card reaches the pointer in
	/// the same frame. Returns the object that is being moved.
	/// </summary>
	public GameObject CardDragStart(GameObject card, bool isCreate, bool isOverlay, bool isLock, bool checkMoveStatus)
	{
		this.state = 0;
		this.cardMoveStruct.delta = 0f;
		this.isDrag = true;
		if (isCreate)
		{
			this.cardMoveStruct.gameObject = this.dragCardGameObject;
			CardThumbnailView dragThumbnail = this.cardMoveStruct.gameObject.GetComponent<CardThumbnailView>();
			CardThumbnailView cardThumbnail = card.GetComponent<CardThumbnailView>();
			Utility.SetActive(this.dragCardGameObject, true);
			dragThumbnail.SetData(cardThumbnail.ViewModel, isOverlay, true, isLock, checkMoveStatus);
		}
		else
		{
			this.cardMoveStruct.gameObject = card;
		}
		Transform transform = this.cardMoveStruct.gameObject.transform;
		UIButton button = transform.FindChild("Button").GetComponent<UIButton>();
		button.Hide(true);
		SimpleSprite illust = transform.FindChild("Illust").GetComponent<SimpleSprite>();
		this.cardSize.x = illust.width;
		this.cardSize.y = illust.height;
		this.dir = 0f;
		this.UpdateCardDrag();
		return this.cardMoveStruct.gameObject;
	}

	public void CardDragDestroy()
	{
		Utility.SetActive(this.dragCardGameObject, false);
		this.isDrag = false;
	}

	/// <summary>
	/// Clearing the reference makes later UpdateCardDrag calls do nothing until the next
	/// CardDragStart. The thumbnail copy stays visible unless CardDragDestroy is called.
	/// </summary>
	public void CardDragEnd()
	{
		if (this.cardMoveStruct.gameObject)
		{
			this.cardMoveStruct.gameObject = null;
		}
		this.isDrag = false;
	}

	/// <summary>
	/// Needs a prior CardDragStart so that gameObject is set. delta is not reset here and keeps the
	/// 0 set by CardDragStart.
	/// </summary>
	public void CardDragReverse()
	{
		this.cardMoveStruct.startPos = this.cardMoveStruct.gameObject.transform.position;
		this.state = 1;
		this.isDrag = true;
	}

	public void UpdateCardDrag()
	{
		if (this.cardMoveStruct.gameObject && this.isDrag)
		{
			switch (this.state)
			{
			case 0:
			{
				InputProxy instance = InputProxy.GetInstance();
				// When the input proxy reports 0 for index 0, isDrag is cleared, and the code
				// below then resets the scale to 1.
				if (instance.GetState(0) != 0)
				{
					Vector3? position = this.GetPosition();
					if (!position.HasValue)
					{
						// With no touch on mobile, the position is left unchanged and the drag
						// continues.
						break;
					}
					Vector3 value = position.Value;
					value = Camera.main.ScreenToWorldPoint(value);
					// Depth is pinned to -50 whatever the camera conversion gives.
					value.z = -50f;
					this.cardMoveStruct.gameObject.transform.position = value;
				}
				else
				{
					this.isDrag = false;
				}
				break;
			}
			case 1:
				this.UpdateCardMove(this.cardMoveStruct);
				// UpdateCardMove sets delta to exactly 1 on arrival. The return skips the scale
				// code because CardDragEnd has nulled the object.
				if (Mathf.Abs(this.cardMoveStruct.delta - 1f) <= float.Epsilon)
				{
					this.CardDragEnd();
					return;
				}
				break;
			}
			if (this.isDrag)
			{
				this.dir += 0.2f;
				if (this.dir > 1f)
				{
					this.dir = 1f;
				}
				// The argument reduces to sin(π·dir). With dir at 0.2, 0.4, 0.6, 0.8 and 1, the
				// scale goes about 1.118, 1.190, 1.190, 1.118, 1.0, and then stays at 1 while dir
				// is clamped.
				float scale = 1f + (float)Math.Sin(Math.PI * this.dir * 180.0 / 180.0) * 0.2f;
				this.cardMoveStruct.gameObject.transform.localScale = new Vector3(scale, scale, 1f);
			}
			else
			{
				this.cardMoveStruct.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			}
		}
	}

	/// <summary>
	/// Adds fitSpeed to delta, clamps it, and offsets from startPos by sin(delta·90°) of the full
	/// distance, an ease-out. With fitSpeed 0.4 the steps cover about 0.588, then 0.951; at 1.2
	/// delta clamps to 1 and the object snaps to targetPos.
	/// </summary>
	public void UpdateCardMove(CardDragView.CardMoveStruct moveStruct)
	{
		Vector3 vector = moveStruct.targetPos - moveStruct.startPos;
		moveStruct.delta += this.fitSpeed;
		moveStruct.delta = Mathf.Clamp01(moveStruct.delta);
		if (Mathf.Abs(moveStruct.delta - 1f) <= float.Epsilon)
		{
			moveStruct.gameObject.transform.position = moveStruct.targetPos;
			moveStruct.delta = 1f;
		}
		else
		{
			vector.x *= (float)Math.Sin(Math.PI * moveStruct.delta * 90.0 / 180.0);
			vector.y *= (float)Math.Sin(Math.PI * moveStruct.delta * 90.0 / 180.0);
			moveStruct.gameObject.transform.position = moveStruct.startPos + vector;
		}
	}

	/// <summary>
	/// On Android and iPhone the first touch is used, or null when there is none; every other
	/// platform uses the mouse position.
	/// </summary>
	private Vector3? GetPosition()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (Input.touchCount > 0)
			{
				return new Vector3?(Input.GetTouch(0).position);
			}
			return null;
		}
		else
		{
			return new Vector3?(Input.mousePosition);
		}
	}
}
