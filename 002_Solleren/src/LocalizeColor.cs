/*
 * Maps colours to replacement colours through a fixed table of key and replacement pairs.
 * GetDefinedColor looks for the first key within 0.004 of the input on each of r, g, b and a and
 * returns that pair's replacement. It returns the input itself when nothing matches or when the
 * input is Color.clear. The two ConvertColor overloads build the table's colours either from 0-255
 * channel values or from a packed 24-bit RGB integer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public static class LocalizeColor
{
	
	/// <summary>
	/// Scales each 0-255 channel to 0-1, e.g. (51, 102, 153, 255) gives (0.2, 0.4, 0.6, 1).
	/// </summary>
	private static Color ConvertColor(int r, int g, int b, int a)
	{
		return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
	}

	
	/// <summary>
	/// Reads a packed 0xRRGGBB value with opaque alpha, e.g. 0x336699: red 0x33 = 51 gives 0.2,
	/// green 0x66 = 102 gives 0.4, blue 0x99 = 153 gives 0.6; bits above the low 24 are masked
	/// away.
	/// </summary>
	private static Color ConvertColor(int hexcolor)
	{
		int red = hexcolor >> 16 & 255;
		int green = hexcolor >> 8 & 255;
		int blue = hexcolor & 255;
		return new Color(red / 255f, green / 255f, blue / 255f, 1f);
	}

	
	public static Color GetDefinedColor(Color color)
	{
		// Transparent input is returned unchanged without searching.
		if (color == Color.clear)
		{
			return color;
		}
		// 0.004 is just above one 8-bit step (1/255 is about 0.0039), so a channel one step away
		// still matches but two steps (about 0.0078) do not, and alpha is compared like the other
		// channels.
		KeyValuePair<Color, Color> keyValuePair = LocalizeColor.definedColors.Find((KeyValuePair<Color, Color> x) => Math.Abs((color - x.Key).r) < 0.004f && Math.Abs((color - x.Key).g) < 0.004f && Math.Abs((color - x.Key).b) < 0.004f && Math.Abs((color - x.Key).a) < 0.004f);
		// Find returns a default pair when nothing matches, and its Value (0,0,0,0) equals
		// Color.clear, which is how a miss is detected; every replacement in the table is opaque,
		// so a real match never looks like a miss.
		if (keyValuePair.Value == Color.clear)
		{
			return color;
		}
		return keyValuePair.Value;
	}

	
	/// <summary>
	/// Built once when the class is first used. Pairs are searched in order and Find stops at the
	/// first hit, so when a key colour appears more than once only its earliest replacement is ever
	/// returned. Every key is opaque, so a translucent input never matches.
	/// </summary>
	private static List<KeyValuePair<Color, Color>> definedColors = new List<KeyValuePair<Color, Color>>
	{
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(140, 140, 140, 255), LocalizeColor.ConvertColor(102, 92, 107, 255)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(64, 48, 76, 255), LocalizeColor.ConvertColor(153, 153, 153, 255)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(103, 91, 107, 255), LocalizeColor.ConvertColor(128, 128, 128, 255)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(97, 82, 102, 255), LocalizeColor.ConvertColor(126, 118, 112, 255)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(51, 42, 54, 255), LocalizeColor.ConvertColor(49, 49, 49, 255)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(148, 96, 167, 255), LocalizeColor.ConvertColor(255, 93, 125, 255)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(2233639), LocalizeColor.ConvertColor(2693406)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(14991871), LocalizeColor.ConvertColor(14014157)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(6773611), LocalizeColor.ConvertColor(14672598)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(3353142), LocalizeColor.ConvertColor(8287856)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(2758964), LocalizeColor.ConvertColor(3549741)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(2890546), LocalizeColor.ConvertColor(2693406)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(14607062), LocalizeColor.ConvertColor(16185078)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(2956340), LocalizeColor.ConvertColor(2693406)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(15066606), LocalizeColor.ConvertColor(8287856)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(7362673), LocalizeColor.ConvertColor(12728730)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(2496300), LocalizeColor.ConvertColor(2562086)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(4404807), LocalizeColor.ConvertColor(4759745)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(21588), LocalizeColor.ConvertColor(1332300)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(13959168), LocalizeColor.ConvertColor(12393498)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(4733011), LocalizeColor.ConvertColor(8287856)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(14672598), LocalizeColor.ConvertColor(8287856)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(5918808), LocalizeColor.ConvertColor(5853272)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(12187278), LocalizeColor.ConvertColor(16759763)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(3894), LocalizeColor.ConvertColor(15296141)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(159), LocalizeColor.ConvertColor(6205356)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(14723318), LocalizeColor.ConvertColor(15582932)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(4031414), LocalizeColor.ConvertColor(1151425)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(16229879), LocalizeColor.ConvertColor(9025222)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(9592486), LocalizeColor.ConvertColor(14368945)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(2299433), LocalizeColor.ConvertColor(4866138)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(6773611), LocalizeColor.ConvertColor(13719466)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(4996185), LocalizeColor.ConvertColor(6973049)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(13134722), LocalizeColor.ConvertColor(14435499)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(1578279), LocalizeColor.ConvertColor(2693406)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(6773611), LocalizeColor.ConvertColor(8287856)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(5945267), LocalizeColor.ConvertColor(9607295)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(5061466), LocalizeColor.ConvertColor(4589365)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(4533841), LocalizeColor.ConvertColor(5390405)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(2366248), LocalizeColor.ConvertColor(2693406)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(5976688), LocalizeColor.ConvertColor(8919908)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(5718114), LocalizeColor.ConvertColor(4994108)),
		new KeyValuePair<Color, Color>(LocalizeColor.ConvertColor(5911642), LocalizeColor.ConvertColor(2693406))
	};
}
