/*
 * Shows a resource icon next to a number: SetData picks the icon's UV rectangle from the shared
 * CommonIconUVs table and writes the count into the text. Image and text references left unset in
 * the inspector are looked up by child name in Start, so a view relying on that lookup must not
 * get SetData before Start has run.
 */
using UnityEngine;
using Solleren.TSS.Constant; 

public class ResourceCountView : MonoBehaviour {
	
	//----------------------------------------------
	// enum
	//----------------------------------------------
	public enum ImageType {
		None,
		Gold,
		Mana,
		Crystal
	}

	//----------------------------------------------
	// serialize
	//----------------------------------------------
	[SerializeField]
	private SimpleSprite image;
	[SerializeField]
	private SpriteText text;
	
	//----------------------------------------------
	// void
	//----------------------------------------------
	void Start() {
		if (image == null) {
			image = transform.FindChild("Image").GetComponent<SimpleSprite>();
		}
		if (text == null) {
			text = transform.FindChild("Text").GetComponent<SpriteText>();
		}
	}
	
	public void SetData(ImageType imageType, int count) {
		SetImage(imageType);
		SetCount(count);
	}
	
	public void SetData(ImageType imageType, string count) {
		SetImage(imageType);
		text.Text = count;
	}
	
	//----------------------------------------------
	// private void
	//----------------------------------------------
	private void SetImage(ImageType imageType) {
		Rect rect = new Rect();
		bool flg = false;
		
		// None and any other unlisted value hide the icon, and rect stays an empty Rect, which is
		// still applied to the sprite.
		switch (imageType) {
		case ImageType.Crystal:
			rect = CommonIconUVs.Crystal;
			break;
		case ImageType.Mana:
			rect = CommonIconUVs.Mana;
			break;
		case ImageType.Gold:
			rect = CommonIconUVs.Gold;
			break;
		default:
			flg = true;
			break;
		}
		
		image.Hide(flg);
		image.SetUVs(rect);
	}
	
	private void SetCount(int count) {
		if (text != null) {
			text.Text = count.ToString();
		}
	}
}
