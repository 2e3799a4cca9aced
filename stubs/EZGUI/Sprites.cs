// Stand-in for the EZ GUI kit: the sprite classes (SpriteRoot, SimpleSprite, AutoSpriteBase,
// PackedSprite, Sprite) and the editor helper SpriteRootMirror. Drawing is a placeholder: a sprite
// keeps its size, colour, UVs, material, texture, clipping and hidden state and answers them back;
// hiding switches its renderer off.
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
public class SpriteRoot : MonoBehaviour
{
	public float width;
	public float height;
	public Color color = Color.white;

	protected bool m_hidden;
	protected Rect m_uvRect = new Rect(0f, 0f, 1f, 1f);
	protected Rect3D m_clippingRect;
	protected bool m_clipped;

	public Color Color
	{
		get { return color; }
		set { SetColor(value); }
	}

	public virtual void SetColor(Color c)
	{
		color = c;
	}

	public virtual void Hide(bool tf)
	{
		m_hidden = tf;
		Renderer r = GetComponent<Renderer>();
		if (r != null)
		{
			r.enabled = !tf;
		}
	}

	public bool IsHidden()
	{
		return m_hidden;
	}

	public virtual void SetSize(float w, float h)
	{
		width = w;
		height = h;
	}

	public virtual void SetUVs(Rect uv)
	{
		m_uvRect = uv;
	}

	public Rect3D ClippingRect
	{
		get { return m_clippingRect; }
		set
		{
			m_clippingRect = value;
			m_clipped = true;
		}
	}
}

// Records a sprite's settings so that an editor can tell when they change.
public class SpriteRootMirror
{
	public float width;
	public float height;
	public Color color;
	public bool hidden;

	public virtual void Mirror(SpriteRoot s)
	{
		width = s.width;
		height = s.height;
		color = s.color;
		hidden = s.IsHidden();
	}

	public virtual bool DidChange(SpriteRoot s)
	{
		return width != s.width || height != s.height || color != s.color || hidden != s.IsHidden();
	}
}

public class SimpleSprite : SpriteRoot
{
	protected Material m_material;
	protected Texture2D m_texture;

	// Pixel coordinates are kept as given; with no texture size known they are not turned into UVs.
	protected Rect m_pixelRect;
	protected Vector2 m_lowerLeftPixel;

	public void SetUVsFromPixelCoords(Rect pxCoords)
	{
		m_pixelRect = pxCoords;
		if (m_texture != null && m_texture.width > 0 && m_texture.height > 0)
		{
			SetUVs(new Rect(pxCoords.x / m_texture.width, 1f - (pxCoords.y + pxCoords.height) / m_texture.height,
				pxCoords.width / m_texture.width, pxCoords.height / m_texture.height));
		}
	}

	public void SetLowerLeftPixel(int x, int y)
	{
		m_lowerLeftPixel = new Vector2(x, y);
	}

	public void SetMaterial(Material m)
	{
		m_material = m;
		Renderer r = GetComponent<Renderer>();
		if (r != null)
		{
			r.sharedMaterial = m;
		}
	}

	public void SetTexture(Texture2D tex)
	{
		m_texture = tex;
		if (m_material != null)
		{
			m_material.mainTexture = tex;
		}
	}
}

// A sprite that plays frame animations: the placeholder keeps which one plays.
public class AutoSpriteBase : SpriteRoot
{
	public bool playAnimOnStart = true;

	protected int m_playingAnim = -1;

	public virtual void PlayAnim(int index)
	{
		m_playingAnim = index;
	}

	public void StopAnim()
	{
		m_playingAnim = -1;
	}
}

public class PackedSprite : AutoSpriteBase
{
}

// The mesh of a sprite that may be drawn by a sprite manager or on its own.
public interface ISpriteMesh
{
	void Init();
}

public class SpriteMesh : ISpriteMesh
{
	public bool initialized;

	public void Init()
	{
		initialized = true;
	}
}

public class Sprite : AutoSpriteBase
{
	protected bool m_managed;
	protected ISpriteMesh m_spriteMesh = new SpriteMesh();

	public bool Managed
	{
		get { return m_managed; }
		set
		{
			// A sprite leaving its manager gets a mesh of its own, which the caller initialises.
			if (m_managed && !value)
			{
				m_spriteMesh = new SpriteMesh();
			}
			m_managed = value;
		}
	}

	public ISpriteMesh spriteMesh
	{
		get { return m_spriteMesh; }
	}
}
