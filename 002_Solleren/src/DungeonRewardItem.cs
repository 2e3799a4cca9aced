/*
 * Lays out one reward row: the reward's description text and, for the four tool-ticket types, a
 * ticket icon from one cell in the atlas's left column. Every other reward type, including
 * unlisted ones, hides the icon. GetHeight reports the text's rendered height so the report view
 * can stack the rows.
 */
using Solleren.TSS.RPC;
using UnityEngine;

class DungeonRewardItem : MonoBehaviour {
	/// <summary>
	/// Each rect is a quarter-by-quarter cell in the left column, and each one sits a quarter
	/// higher in v than the one before.
	/// </summary>
	private static readonly Rect ticketType01 = new Rect (0f, 0f, 1f/4f, 1f/4f);
	private static readonly Rect ticketType02 = new Rect (0f, 1f/4f, 1f/4f, 1f/4f);
	private static readonly Rect ticketType03 = new Rect (0f, 1f/2f, 1f/4f, 1f/4f);
	private static readonly Rect ticketType04 = new Rect (0f, (1f/4f)*3f, 1f/4f, 1f/4f);
	[SerializeField] private SpriteText text;
	[SerializeField] private SimpleSprite image;
	
	/// <summary>
	/// Measured from the text mesh's world-space bounds, so it reflects the text set by the last
	/// SetData.
	/// </summary>
	public float GetHeight () {
		var renderer = text.GetComponent<MeshRenderer> ();
		return renderer.bounds.size.y;
	}
	
	public void SetData(RewardItem item) {
		text.Text = item.GetRewardTypesDescription ();
		switch (item.RewardType) {
		case RewardType.GoalItem:
			SetImage (false, null);
			break;
		case RewardType.GelatoneToken:
			SetImage (false, null);
			break;
		case RewardType.SpecialEventCard:
			SetImage (false, null);
			break;
		case RewardType.EnhancementCardTotalGrow:
			SetImage (false, null);
			break;
		case RewardType.EnhancementCardTotalDrain:
			SetImage (false, null);
			break;
		case RewardType.EnhancementCardTotalTrick:
			SetImage (false, null);
			break;
		case RewardType.ToolTicketG:
			SetImage (true, ticketType03);
			break;
		case RewardType.ToolTicketS:
			SetImage (true, ticketType02);
			break;
		case RewardType.ToolTicketR:
			SetImage (true, ticketType01);
			break;
		case RewardType.ToolTicketSSR:
			SetImage (true, ticketType04);
			break;
		case RewardType.BlessingPointItem:
			SetImage (false, null);
			break;
		case RewardType.UnitUnlockItem:
			SetImage (false, null);
			break;
		case RewardType.HurryUpTokenPack:
			SetImage (false, null);
			break;
		default:
			SetImage (false, null);
			break;
		}
	}

	/// <summary>
	/// The icon region changes only when a rect is given. The text moves 23 units right to make
	/// room for a shown icon and back to 0 when the icon is hidden.
	/// </summary>
	private void SetImage(bool showImage, Rect? rect) {
		image.Hide (!showImage);
		if (rect != null) {
			image.SetUVs(rect.Value);
		}
		var position = text.transform.localPosition;
		position.x = showImage ? 23f : 0f;
		text.transform.localPosition = position;
	}
}
