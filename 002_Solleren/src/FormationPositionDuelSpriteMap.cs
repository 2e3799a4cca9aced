/*
 * Sprite map for a duel formation position marker that picks one of six UV rects from the position
 * type and the side. Setting Type or IsRight refreshes the sprite at once through UpdateSpriteUVs.
 */
using UnityEngine;

public class FormationPositionDuelSpriteMap : CommonSpriteMapBase {
	[SerializeField]
	private Solleren.TSS.Models.DuelModel.FormationPositionType type;
	public Solleren.TSS.Models.DuelModel.FormationPositionType Type {
		get { return this.type; }
		set { this.type = value; this.UpdateSpriteUVs(); }
	}
	
	[SerializeField]
	private bool isRight;
	public bool IsRight {
		get { return this.isRight; }
		set { this.isRight = value; this.UpdateSpriteUVs(); }
	}

	private static readonly Rect[] spriteUVsArray = {
		new Rect(0.859375f,  0.3984375f,   0.060546875f, 0.1875f), // 前衛右
		new Rect(0.859375f,  0.19921875f,  0.060546875f, 0.1875f), // 中衛右
		new Rect(0.859375f,  0.0f,         0.060546875f, 0.1875f), // 後衛右
		new Rect(0.79296875f,0.3984375f,   0.060546875f, 0.1875f), // 前衛左
		new Rect(0.79296875f,0.19921875f,  0.060546875f, 0.1875f), // 中衛左
		new Rect(0.79296875f,0.0f,         0.060546875f, 0.1875f), // 後衛左
	};

	protected override Rect[] SpriteUVsArray { get { return FormationPositionDuelSpriteMap.spriteUVsArray; } }

	/// <summary>
	/// Right-side rects use indices 0 to 2 and left-side rects 3 to 5, each in front, middle, rear
	/// order; an unknown type falls back to index 0.
	/// </summary>
	protected override int SpriteIndex {
		get {
			switch( this.Type ) {
				case Solleren.TSS.Models.DuelModel.FormationPositionType.AdvancedGuard:
					return this.IsRight ? 0 : 3;
				case Solleren.TSS.Models.DuelModel.FormationPositionType.MiddleGuard:
					return this.IsRight ? 1 : 4;
				case Solleren.TSS.Models.DuelModel.FormationPositionType.RearGuard:
					return this.IsRight ? 2 : 5;
				default:
					return 0;
			}
		}
	}
}
