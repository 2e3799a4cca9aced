using UnityEngine;

/// <summary>
/// An EZ GUI radio button drawn as a sliced sprite (ISlicedSprite): the borders keep their size and
/// the centre stretches or tiles when the size changes.
/// </summary>
public class UISlicedSpriteRadioBtn : UIRadioBtn, ISlicedSprite
{
	#region SerializeField
	[SerializeField]
	private float sizePerPixel = 1f;

	[SerializeField]
	private bool stretchVertically = true;

	[SerializeField]
	private bool stretchHorizontally = true;

	[SerializeField]
	private Vector2 topLeftBorder = Vector2.zero;

	[SerializeField]
	private Vector2 bottomRightBorder = Vector2.zero;

	[SerializeField]
	private Vector2 tilingOffset = Vector2.zero;

	[SerializeField]
	private bool hasCenter = true;

	[SerializeField]
	private Vector2 sizePerTexel = Vector2.one;

	[SerializeField]
	private bool pixelPerTexel = true;
	#endregion

	#region ISlicedSprite
	/// <summary>
	/// The UVs set on the sprite, before any clipping.
	/// </summary>
	public Rect UnclippedUVRect
	{
		get { return m_uvRect; }
	}

	public float SizePerPixel
	{
		get { return sizePerPixel; }
	}

	public bool StretchVertically
	{
		get { return stretchVertically; }
		set { stretchVertically = value; }
	}

	public bool StretchHorizontally
	{
		get { return stretchHorizontally; }
		set { stretchHorizontally = value; }
	}

	public Vector2 TopLeftBorder
	{
		get { return topLeftBorder; }
		set { topLeftBorder = value; }
	}

	public Vector2 BottomRightBorder
	{
		get { return bottomRightBorder; }
		set { bottomRightBorder = value; }
	}

	public Vector2 TilingOffset
	{
		get { return tilingOffset; }
		set { tilingOffset = value; }
	}

	public bool HasCenter
	{
		get { return hasCenter; }
		set { hasCenter = value; }
	}

	public Vector2 SizePerTexel
	{
		get { return sizePerTexel; }
		set { sizePerTexel = value; }
	}

	public bool PixelPerTexel
	{
		get { return pixelPerTexel; }
		set { pixelPerTexel = value; }
	}
	#endregion
}
