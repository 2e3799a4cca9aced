/*
 * Displays a rarity icon by pointing the SimpleSprite on the same GameObject at one cell of a
 * fixed UV table. Start applies the serialized rarity, in the editor too because of
 * ExecuteInEditMode. The Rarity setter reapplies it immediately.
 */
using UnityEngine;

using Solleren.TSS.RPC;
using Solleren.TSS.Constant;



/// <summary>
/// 稀少度アイコンUV描画用
/// AtlasにはRarityIcon-6x2になるよう調整
/// Prefab名 RarityIcon
/// </summary>
[ExecuteInEditMode]
public class RarityIconSpriteView : MonoBehaviour
{
    public enum RarityIconType
    {
        Common,
        Uncommon,
        Rare,
        SuperRare,
        UltraRare,
		GeruRare,
    }

    /// <summary>
    /// Rects are (x, y, width, height) in UV space, indexed in RarityIconType order; the first four
    /// share one row and the last two sit on the next.
    /// </summary>
    private readonly Rect[] RarityIconUVs = new Rect[]{
        new Rect(0.0f, 0.0f, 0.20703125f, 0.4140625f),
        new Rect(0.20703125f, 0.0f, 0.20703125f, 0.4140625f),
        new Rect(0.4140625f, 0.0f, 0.20703125f, 0.4140625f),
        new Rect(0.62109375f, 0.0f, 0.20703125f, 0.4140625f),
        new Rect(0.0f, 0.4140625f, 0.20703125f, 0.4140625f),
		new Rect(0.20703125f, 0.4140625f, 0.20703125f, 0.4140625f),
    };

		
    [SerializeField]
	private Rarity rarity = Rarity.Common;
	
	
    public Rarity Rarity
    {
        get { return this.rarity; }
        set
        {
            this.rarity = value;
			SetIconUVs(this.rarity);
        }
    }
    
	
	void Awake () {
	
	}
	

	void Start () {
		SetIconUVs(this.Rarity);
	}
	
	
	void Update () {
	
	}
	
	
    /// <summary>
    /// Maps each Rarity to the cell of the same name; a value not listed leaves the sprite's UVs
    /// unchanged. Requires a SimpleSprite component.
    /// </summary>
    private void SetIconUVs(Rarity type)
    {
        this.rarity = type;
        var icon = this.GetComponent<SimpleSprite>();
        switch (type)
        {
            case Rarity.Common:
                icon.SetUVs(this.RarityIconUVs[(int)RarityIconType.Common]);
                break;
            case Rarity.Uncommon:
                icon.SetUVs(this.RarityIconUVs[(int)RarityIconType.Uncommon]);
                break;
            case Rarity.Rare:
                icon.SetUVs(this.RarityIconUVs[(int)RarityIconType.Rare]);
                break;
            case Rarity.SuperRare:
                icon.SetUVs(this.RarityIconUVs[(int)RarityIconType.SuperRare]);
                break;
            case Rarity.UltraRare:
                icon.SetUVs(this.RarityIconUVs[(int)RarityIconType.UltraRare]);
                break;
			case Rarity.GeruRare:
                icon.SetUVs(this.RarityIconUVs[(int)RarityIconType.GeruRare]);
                break;
        }
    }
}
