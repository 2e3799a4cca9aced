// Stand-in for the EZ GUI kit: SpriteText, a text label. Drawing is a placeholder; the label keeps
// its text, colour, anchor, alignment and size, and measures text with a plain fixed-pitch metric
// (a half-width character is half the character size wide, any other character the full size;
// colour tags such as "[#24162A]" take no room).
using System.Text.RegularExpressions;
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
public class SpriteText : MonoBehaviour
{
	public enum Anchor_Pos
	{
		Upper_Left,
		Upper_Center,
		Upper_Right,
		Middle_Left,
		Middle_Center,
		Middle_Right,
		Lower_Left,
		Lower_Center,
		Lower_Right
	}

	public enum Alignment_Type
	{
		Left,
		Center,
		Right
	}

	static readonly Regex s_colorTag = new Regex(@"\[#[0-9A-Fa-f]{6}([0-9A-Fa-f]{2})?\]");

	public string text = "";
	public Color color = Color.white;
	public float characterSize = 16f;
	public float lineSpacing = 1.1f;
	public Anchor_Pos anchor = Anchor_Pos.Upper_Left;
	public Alignment_Type alignment = Alignment_Type.Left;
	public float maxWidth;
	public bool multiline = true;
	public float offsetZ;

	protected bool m_hidden;
	protected Vector2 m_size;

	public string Text
	{
		get { return text; }
		set
		{
			text = value ?? "";
			CalcSize();
		}
	}

	public Color Color
	{
		get { return color; }
		set { SetColor(value); }
	}

	public Anchor_Pos Anchor
	{
		get { return anchor; }
		set { SetAnchor(value); }
	}

	public void SetColor(Color c)
	{
		color = c;
	}

	public void SetAnchor(Anchor_Pos a)
	{
		anchor = a;
	}

	public void SetAlignment(Alignment_Type a)
	{
		alignment = a;
	}

	public void SetCharacterSize(float size)
	{
		characterSize = size;
		CalcSize();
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

	// Width of the widest line of str in local units.
	public float GetWidth(string str)
	{
		if (string.IsNullOrEmpty(str))
		{
			return 0f;
		}
		float widest = 0f;
		foreach (string line in s_colorTag.Replace(str, "").Split('\n'))
		{
			float w = 0f;
			foreach (char c in line)
			{
				if (c == '\r')
				{
					continue;
				}
				w += (c < 0x80 || (c >= 0xFF61 && c <= 0xFF9F)) ? characterSize * 0.5f : characterSize;
			}
			if (w > widest)
			{
				widest = w;
			}
		}
		return widest;
	}

	// The placeholder draws one local unit as one screen pixel.
	public float GetScreenWidth(string str)
	{
		return GetWidth(str);
	}

	public void CalcSize()
	{
		float w = GetWidth(text);
		int lines = string.IsNullOrEmpty(text) ? 0 : text.Split('\n').Length;
		if (maxWidth > 0f && w > maxWidth)
		{
			if (multiline)
			{
				lines += Mathf.CeilToInt(w / maxWidth) - 1;
			}
			w = maxWidth;
		}
		m_size = new Vector2(w, lines * characterSize * lineSpacing);
	}

	public float TotalWidth
	{
		get
		{
			CalcSize();
			return m_size.x;
		}
	}

	// Bottom right corner of the text in local space, from the anchor.
	public Vector2 BottomRight
	{
		get
		{
			CalcSize();
			float x, y;
			switch (anchor)
			{
			case Anchor_Pos.Upper_Left:
			case Anchor_Pos.Middle_Left:
			case Anchor_Pos.Lower_Left:
				x = m_size.x;
				break;
			case Anchor_Pos.Upper_Center:
			case Anchor_Pos.Middle_Center:
			case Anchor_Pos.Lower_Center:
				x = m_size.x / 2f;
				break;
			default:
				x = 0f;
				break;
			}
			switch (anchor)
			{
			case Anchor_Pos.Upper_Left:
			case Anchor_Pos.Upper_Center:
			case Anchor_Pos.Upper_Right:
				y = -m_size.y;
				break;
			case Anchor_Pos.Middle_Left:
			case Anchor_Pos.Middle_Center:
			case Anchor_Pos.Middle_Right:
				y = -m_size.y / 2f;
				break;
			default:
				y = 0f;
				break;
			}
			return new Vector2(x, y);
		}
	}
}
