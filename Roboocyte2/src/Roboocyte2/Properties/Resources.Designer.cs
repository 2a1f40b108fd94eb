using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Roboocyte2.Properties
{
	/// <summary>
	/// The images of the program, from Resources.resx.
	/// </summary>
	internal class Resources
	{
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
					resourceMan = new ResourceManager("Roboocyte2.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		internal static Bitmap ArrowDown
		{
			get { return (Bitmap)ResourceManager.GetObject("ArrowDown", resourceCulture); }
		}

		internal static Bitmap ArrowLeft
		{
			get { return (Bitmap)ResourceManager.GetObject("ArrowLeft", resourceCulture); }
		}

		internal static Bitmap ArrowRight
		{
			get { return (Bitmap)ResourceManager.GetObject("ArrowRight", resourceCulture); }
		}

		internal static Bitmap ArrowUp
		{
			get { return (Bitmap)ResourceManager.GetObject("ArrowUp", resourceCulture); }
		}

		internal static Bitmap Edit
		{
			get { return (Bitmap)ResourceManager.GetObject("Edit", resourceCulture); }
		}

		internal static Bitmap FileOpen
		{
			get { return (Bitmap)ResourceManager.GetObject("FileOpen", resourceCulture); }
		}

		internal static Bitmap Gearwheel
		{
			get { return (Bitmap)ResourceManager.GetObject("Gearwheel", resourceCulture); }
		}

		internal static Bitmap HomeHS
		{
			get { return (Bitmap)ResourceManager.GetObject("HomeHS", resourceCulture); }
		}

		internal static Bitmap LEDgreen
		{
			get { return (Bitmap)ResourceManager.GetObject("LEDgreen", resourceCulture); }
		}

		internal static Bitmap LEDred
		{
			get { return (Bitmap)ResourceManager.GetObject("LEDred", resourceCulture); }
		}

		internal static Bitmap Parking_16x_16
		{
			get { return (Bitmap)ResourceManager.GetObject("Parking_16x_16", resourceCulture); }
		}

		internal static Bitmap Pause
		{
			get { return (Bitmap)ResourceManager.GetObject("Pause", resourceCulture); }
		}

		internal static Bitmap Record
		{
			get { return (Bitmap)ResourceManager.GetObject("Record", resourceCulture); }
		}

		internal static Bitmap Record_gray
		{
			get { return (Bitmap)ResourceManager.GetObject("Record_gray", resourceCulture); }
		}

		internal static Bitmap Roboocyte2_Icon_32x32
		{
			get { return (Bitmap)ResourceManager.GetObject("Roboocyte2_Icon_32x32", resourceCulture); }
		}

		internal static Bitmap Roboocyte2_Logo1
		{
			get { return (Bitmap)ResourceManager.GetObject("Roboocyte2_Logo1", resourceCulture); }
		}

		internal static Bitmap Start
		{
			get { return (Bitmap)ResourceManager.GetObject("Start", resourceCulture); }
		}

		internal static Bitmap Stop
		{
			get { return (Bitmap)ResourceManager.GetObject("Stop", resourceCulture); }
		}

		internal static Bitmap alignment_16x16
		{
			get { return (Bitmap)ResourceManager.GetObject("alignment_16x16", resourceCulture); }
		}
	}
}
