using UnityEngine;
using Solleren.TSS.RPC;

/// <summary>
/// 探検先ボタン: one dungeon of the dungeon screen, with its name and level; a tap opens the
/// hunt panel of the dungeon (DungeonController.ShowHuntPanel).
/// </summary>
public class DungeonItemView : MonoBehaviour
{
	#region SerializeField
	[SerializeField]
	private UIButton button = null;

	[SerializeField]
	private SpriteText dungeonName = null;

	[SerializeField]
	private SpriteText dungeonLevel = null;
	#endregion

	private Dungeon dungeon;

	void Start()
	{
		this.button.SetInputDelegate(this.OnButton);
	}

	/// <summary>
	/// Shows the dungeon; count is the number of dungeons on the screen.
	/// </summary>
	public void SetData(Dungeon dungeon, int count)
	{
		this.dungeon = dungeon;
		this.dungeonName.Text = dungeon.DungeonName;
		this.dungeonLevel.Text = "Lv." + dungeon.DungeonLevel;
		SetButtonEnable(true);
	}

	public void SetButtonEnable(bool isEnabled)
	{
		this.button.controlIsEnabled = isEnabled;
	}

	private void OnButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && this.dungeon != null)
		{
			GameObject.Find("DungeonController").GetComponent<DungeonController>().ShowHuntPanel(this.dungeon);
		}
	}
}
