/*
 * Shows the movement state of the unit that holds one card. SetData looks up that unit, and
 * SetMoveType writes its status text, records its move type and shows the sprite only when the
 * unit is not staying. Replace updates from the unit set refresh the label for any unit that
 * contains the card. GetMoveType exposes the recorded value, which CardThumbnailView reads for
 * IsMoveBusy.
 */
using UnityEngine;

using Solleren.TSS.Models;
using Solleren.TSS.Infrastructure;
using RPC = Solleren.TSS.RPC;

public class MoveTypeLabel : GameEventDrivenBehavior
{
	private SpriteText text;
	private SimpleSprite sprite;

	/// <summary>
	/// Compared against the front, middle and back card of each updated unit.
	/// </summary>
	private int CardId;

	/// <summary>
	/// Null when move checks are off or the card is in no unit.
	/// </summary>
	private int? moveType;

	private bool checkMoveStatus = true;

	public int? GetMoveType
	{
		get { return moveType; }
	}

	private void Awake()
	{
		text = gameObject.GetComponentInChildren<SpriteText>();
		sprite = gameObject.GetComponent<SimpleSprite>();
		sprite.SetUVs(new Rect(0.00390625f, 0.875f, 0.2421875f, 0.0703125f));
	}

	protected override void SubscribeModel(GameModel.ChildModels model)
	{
		model.Card.Units.Updated += UnitUpdate;
	}

	protected override void UnsubscribeModel(GameModel.ChildModels model)
	{
		model.Card.Units.Updated -= UnitUpdate;
	}

	private void Start()
	{
		SetGame(GameModel.Current);
	}

	private void Update()
	{

	}

	public void SetData(CardModelBase cardModel, int cardId, bool checkMoveStatus)
	{
		// Ignored before Awake has found the text, and the previous state is kept.
		if (text == null) return;

		CardId = cardId;
		this.checkMoveStatus = checkMoveStatus;

		var unit = cardModel.Units.GetByCardId(CardId);

		SetMoveType(unit);
	}

	private void UnitUpdate(EntitySet<RPC.Unit>.EntitySetUpdateType type, System.Collections.Generic.IEnumerable<RPC.Unit> items)
	{
		// Only Replace updates refresh the label; other update types are ignored.
		if (type == EntitySet<RPC.Unit>.EntitySetUpdateType.Replace)
		{
			foreach (var unit in items)
			{
				if (unit.FrontCardId != CardId && unit.MiddleCardId != CardId && unit.BackCardId != CardId)
					continue;

				SetMoveType(unit);
			}
		}
	}

	private void SetMoveType(RPC.Unit unit)
	{
		// Cleared first so that a missing unit or disabled checks leave no stale text or type.
		moveType = null;

		text.Text = string.Empty;

		if (checkMoveStatus && unit != null)
		{
			text.Text = GetMoveTypeString((UnitSet.MoveType)unit.MoveType);
			moveType = unit.MoveType;
		}

		// For example, Attack with checks on shows the sprite, while Stay or no unit hides it.
		bool active = checkMoveStatus && moveType != null && moveType != (int)UnitSet.MoveType.Stay;

		sprite.Hide(!active);
	}

	public static string GetMoveTypeString(UnitSet.MoveType mType)
	{
		// Several move types share one term, such as Attack and WarAttack; Stay and unknown values
		// give an empty string.
		string text = string.Empty;
		switch (mType)
		{
			case UnitSet.MoveType.Stay:
				text = string.Empty;
				break;
			case UnitSet.MoveType.ReInforcement:
				text = TermDefinition.Instance.ReinforceTroopsIsDispatching;
				break;
			case UnitSet.MoveType.Attack:
				text = TermDefinition.Instance.UnitIsDispatching;
				break;
			case UnitSet.MoveType.UnitReturn:
				text = TermDefinition.Instance.UnitIsReturning;
				break;
			case UnitSet.MoveType.StayOther:
				text = TermDefinition.Instance.ReinforceTroopsWaiting;
				break;
			case UnitSet.MoveType.Dungeon:
				text = TermDefinition.Instance.TroopsIsHunting;
				break;
			case UnitSet.MoveType.WarAttack:
				text = TermDefinition.Instance.UnitIsDispatching;
				break;
			case UnitSet.MoveType.WarUnitReturn:
				text = TermDefinition.Instance.UnitIsReturning;
				break;
			case UnitSet.MoveType.WarReInforcement:
				text = TermDefinition.Instance.ReinforceTroopsIsDispatching;
				break;
			case UnitSet.MoveType.WarStayOther:
				text = TermDefinition.Instance.ReinforceTroopsWaiting;
				break;
			default:
				break;
		}

		return text;
	}
}
