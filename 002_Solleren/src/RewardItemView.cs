/*
 * Lays out one reward entry as an optional icon followed by its description text, positioned by an
 * alignment. SetData picks the icon from the reward type and passes it to SetImage. SetImage sizes
 * the icon from the stored image size, then calls SetAlignment. SetAlignment shifts both parts so
 * the pair starts at, centres on or ends at the local origin. The alignment and image size from
 * the last SetData call are kept in fields for these helpers.
 */
using UnityEngine;
using Solleren.TSS.RPC; 

public class RewardItemView : MonoBehaviour {
	
	//----------------------------------------------
	// enum
	//----------------------------------------------
	public enum Alignment {
		Left,
		Center,
		Right
	}
	
	//----------------------------------------------
	// serialize
	//----------------------------------------------
	[SerializeField]
	private Alignment alignment = Alignment.Center;
	
	[SerializeField]
	private SpriteText text;
	
	[SerializeField]
	private SimpleSprite image;
	
	[SerializeField]
	private float size;
	
	private Alignment _alignment;
	private float _imageSize;
	private float _fontSize;
	
	/// <summary>
	/// UV rectangles within the icon sheet; each ticket strip is 1.5 times wider than tall, the
	/// medal is square.
	/// </summary>
	private static readonly Rect ticketType01 = new Rect(0f, 0f, 0.375f, 0.25f);
	private static readonly Rect ticketType02 = new Rect(0f, 0.25f, 0.375f, 0.25f);
	private static readonly Rect ticketType03 = new Rect(0f, 0.50f, 0.375f, 0.25f);
	private static readonly Rect ticketType04 = new Rect(0f, 0.75f, 0.375f, 0.25f);
	private static readonly Rect medal = new Rect(0.5f, 0f, 0.25f, 0.25f);
	
	//----------------------------------------------
	// public
	//----------------------------------------------
	public void SetData(RewardItem item) {
		SetData(item, alignment, size, text.characterSize);
	}
	
	public void SetData(RewardItem item, Alignment align, float imageSize, float fontSize) {
		_alignment = align;
		_imageSize = imageSize;
		
		text.SetCharacterSize(fontSize);
		text.Text = item.GetRewardTypesDescription();
		
		// Reward types not listed here leave the icon, its size and the positions from the
		// previous call unchanged.
		switch (item.RewardType) {
		case RewardType.RESOURCE_GOLD:
		case RewardType.RESOURCE_GOLD_SILVER_BOX:
		case RewardType.RESOURCE_GOLD_GOLD_BOX:
			SetImage(null);
			break;

		case RewardType.RESOURCE_CRYSTAL:
			SetImage(null);
			break;
		case RewardType.RESOURCE_MANA:
		case RewardType.RESOURCE_PLAY_POINT:	// MANA
			SetImage(null);
			break;
			
		case RewardType.GASYA_SILVER:
			SetImage(ticketType03);
			break;
			
		case RewardType.GASYA_GOLD:
			SetImage(ticketType02);
			break;
			
		case RewardType.GASYA_PLATINUM:
			SetImage(ticketType01);
			break;
			
		case RewardType.SIXTYFOURGASYA_SILVER:
			SetImage(ticketType04);
			break;

		case RewardType.ONE_MEDAL:
			SetImage(medal);
			break;

		case RewardType.ITEM:
			SetImage(null);
			break;
		}
	}
	
	public void SetText(string str) {
		text.Text = str;
	}
	
	//----------------------------------------------
	// private
	//----------------------------------------------
	private void SetImage(System.Nullable<Rect> rect) {
		bool showImage = rect.HasValue;
		
		image.Hide(!showImage);
		
		if (rect.HasValue) {
			image.SetUVs(rect.Value);
			// Height is fixed to _imageSize and width follows the UV aspect, so a ticket with
			// _imageSize 40 becomes 60 by 40.
			image.SetSize(_imageSize * (rect.Value.width / rect.Value.height), _imageSize);
		}
		
		SetAlignment(showImage);
	}
	
	private void SetAlignment(bool showImage) {
		float totalWidth = image.width + text.TotalWidth;
		float baseX = totalWidth;
		
		Vector3 textPos = text.transform.localPosition;
		Vector3 imagePos = image.transform.localPosition;
		
		// Left layout puts the image at 0 and the text right after it; Center and Right then shift
		// both by half or all of the summed width. With image 60 and text 100 wide, Center puts
		// the image at -80 and the text at -20.
		textPos.x = showImage ? image.width : 0f;
		imagePos.x = 0f;
		
		switch (_alignment) {
		case Alignment.Left:
			break;
		case Alignment.Center:
			textPos.x -= baseX / 2;
			imagePos.x -= baseX / 2;
			break;
		case Alignment.Right:
			textPos.x -= baseX;
			imagePos.x -= baseX;
			break;
		}
		
		text.transform.localPosition = textPos;
		image.transform.localPosition = imagePos;
	}
}
