/// <summary>
/// Place of one facility panel of a village, in the coordinates of the village panel.
/// </summary>
public class PanelPosition
{
	public PanelPosition(float x, float y)
	{
		X = x;
		Y = y;
	}

	public float X { get; private set; }
	public float Y { get; private set; }
}
