using System.Collections.Generic;

/// <summary>
/// Layout of the village panels: where each facility panel of a village lies.
/// </summary>
public static class CityViewModel
{
	/// <summary>
	/// Panels of the initial village area (MapTileDetailView.NormalPanelNum).
	/// </summary>
	private const int NormalPanelNum = 14;

	/// <summary>
	/// Panels per row; panel 1, the building in the middle of the village, is the centre of the
	/// first row.
	/// </summary>
	private const int PanelsPerRow = 7;
	private const float PanelSpacingX = 64f;
	private const float PanelSpacingY = 64f;
	private const float FirstRowY = 32f;

	/// <summary>
	/// The extension area lies right of the initial one, half the 960 wide village further.
	/// </summary>
	private const float ExtensionOffsetX = 480f;

	/// <summary>
	/// Positions of panels 1, 2, ... in order: the initial area first, then the extension area.
	/// Every background lays its panels out alike.
	/// </summary>
	public static List<PanelPosition> GetPanelPositionList(int backgroundId)
	{
		var list = new List<PanelPosition>();
		foreach (var offsetX in new[] { 0f, ExtensionOffsetX })
		{
			for (int i = 0; i < NormalPanelNum; i++)
			{
				int row = i / PanelsPerRow;
				int column = i % PanelsPerRow;
				// Columns go out from the centre: 0, -1, +1, -2, +2, ...
				int side = (column + 1) / 2 * (column % 2 == 1 ? -1 : 1);
				list.Add(new PanelPosition(offsetX + side * PanelSpacingX, FirstRowY - row * PanelSpacingY));
			}
		}
		return list;
	}
}
