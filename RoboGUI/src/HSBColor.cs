using System;
using System.Drawing;

namespace RoboGUI
{
	/// <summary>
	/// Colour helpers in hue, saturation and brightness.
	/// </summary>
	public static class HSBColor
	{
		/// <summary>
		/// The colour with its brightness shifted by delta on the 0..255 scale (negative darkens), hue and
		/// saturation kept; the brightness stays within 0..255.
		/// </summary>
		public static Color ShiftBrighness(Color c, float delta)
		{
			int max = Math.Max(c.R, Math.Max(c.G, c.B));
			float brightness = Math.Max(0, Math.Min(255, max + delta));
			if (max == 0)
				return Color.FromArgb(c.A, (int)brightness, (int)brightness, (int)brightness);
			float factor = brightness / max;
			return Color.FromArgb(c.A, Scale(c.R, factor), Scale(c.G, factor), Scale(c.B, factor));
		}

		private static int Scale(int value, float factor)
		{
			return (int)Math.Min(255, Math.Round(value * factor));
		}
	}
}
