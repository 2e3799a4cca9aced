/*
 * Sprite map for a formation position frame that picks one of three UV rects by position type and
 * refreshes through UpdateSpriteUVs whenever Type is set.
 */
using UnityEngine;

public class FormationPositionFrameSpriteMap : CommonSpriteMapBase {
	[SerializeField]
	private Solleren.TSS.Models.DuelModel.FormationPositionType type;
	public Solleren.TSS.Models.DuelModel.FormationPositionType Type {
		get { return this.type; }
		set { this.type = value; this.UpdateSpriteUVs(); }
	}

	private static readonly Rect[] spriteUVsArray = {
		new Rect(0.0f,   0.0f, 0.2578125f, 0.37890625f), // 前衛
		new Rect(0.26171875f,   0.0f, 0.2578125f, 0.37890625f), // 中衛
		new Rect(0.5234375f,   0.0f, 0.2578125f, 0.37890625f), // 後衛
	};

	protected override Rect[] SpriteUVsArray { get { return FormationPositionFrameSpriteMap.spriteUVsArray; } }

	/// <summary>
	/// Front, middle and rear map to indices 0, 1 and 2; any other type falls back to 0, the front
	/// frame.
	/// </summary>
	protected override int SpriteIndex {
		get {
			switch( this.Type ) {
				case Solleren.TSS.Models.DuelModel.FormationPositionType.AdvancedGuard:
					return 0;
				case Solleren.TSS.Models.DuelModel.FormationPositionType.MiddleGuard:
					return 1;
				case Solleren.TSS.Models.DuelModel.FormationPositionType.RearGuard:
					return 2;
				default:
					return 0;
			}
		}
	}
}
