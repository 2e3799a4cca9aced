/*
 * Points the sprite's UVs at a relation label or an element icon from MapTileLabel's UV
 * rectangles, chosen by relation type or element number.
 */
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.Map;

public class MapTileLabelView : MonoBehaviour
{
	private Rect uv { get; set; }

	public void SetType(RelationType type)
	{
		switch (type) {
			case RelationType.CODE_MAP_RELATION_TYPE_OWN: {
				uv = MapTileLabel.ownLabelUV;
				break;
			}
			case RelationType.CODE_MAP_RELATION_TYPE_ALLIANCE: {
				uv = MapTileLabel.allianceLabelUV;
				break;
			}
			case RelationType.CODE_MAP_RELATION_TYPE_NONAGGRESSION: {
				uv = MapTileLabel.nonaggressionLabelUV;
				break;
			}
			case RelationType.CODE_MAP_RELATION_TYPE_ENEMY: {
				uv = MapTileLabel.enemyLabelUV;
				break;
			}
			// Any other relation type returns before the sprite is touched, leaving its UVs
			// unchanged.
			default: {
				return;
			}
		}

		// UVs are applied only when a UISlicedSprite sits on this object.
		var sprite = gameObject.GetComponent<UISlicedSprite>();
		if (sprite != null) {
			sprite.SetUVs(uv);
		}
	}
	
	public void SetElementType(int element) {
		switch (element) {
			case 1: uv = MapTileLabel.fireElementUV ; break;
			case 2: uv = MapTileLabel.waterElementUV ; break;
			case 4: uv = MapTileLabel.earthElementUV ; break;
			case 3: uv = MapTileLabel.windElementUV ; break;
			case 5: uv = MapTileLabel.lightElementUV ; break;
			case 6: uv = MapTileLabel.darkElementUV ; break;
			case 7: uv = MapTileLabel.npcPowerElementUV ; break;
			// Values outside 1 to 7 use the wind icon, the same as element 3; for example, 0 shows
			// wind.
			default: uv = MapTileLabel.windElementUV; break;
		}
		
		var sprite = gameObject.GetComponent<UISlicedSprite>();
		if (sprite != null) {
			sprite.SetUVs(uv);
		}
	}
}
