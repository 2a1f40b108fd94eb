using System.Drawing;
using System.Globalization;
using System.Resources;

namespace RoboGUI.Properties
{
	/// <summary>
	/// The images of the library, from Resources.resx.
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
					resourceMan = new ResourceManager("RoboGUI.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		internal static Bitmap EditSample
		{
			get { return (Bitmap)ResourceManager.GetObject("EditSample", resourceCulture); }
		}

		internal static Bitmap RoboInject_32x32
		{
			get { return (Bitmap)ResourceManager.GetObject("RoboInject_32x32", resourceCulture); }
		}

		internal static Bitmap TubeEmptyBW
		{
			get { return (Bitmap)ResourceManager.GetObject("TubeEmptyBW", resourceCulture); }
		}

		internal static Bitmap TubeFilled_0_128_255
		{
			get { return (Bitmap)ResourceManager.GetObject("TubeFilled_0_128_255", resourceCulture); }
		}

		internal static Bitmap TubeFilled_128_128_0
		{
			get { return (Bitmap)ResourceManager.GetObject("TubeFilled_128_128_0", resourceCulture); }
		}

		internal static Bitmap TubeFilled_128_255_128
		{
			get { return (Bitmap)ResourceManager.GetObject("TubeFilled_128_255_128", resourceCulture); }
		}

		internal static Bitmap TubeFilled_128_255_255
		{
			get { return (Bitmap)ResourceManager.GetObject("TubeFilled_128_255_255", resourceCulture); }
		}

		internal static Bitmap TubeFilled_255_128_128
		{
			get { return (Bitmap)ResourceManager.GetObject("TubeFilled_255_128_128", resourceCulture); }
		}

		internal static Bitmap TubeFilled_255_128_64
		{
			get { return (Bitmap)ResourceManager.GetObject("TubeFilled_255_128_64", resourceCulture); }
		}

		internal static Bitmap TubeFilled_255_255_128
		{
			get { return (Bitmap)ResourceManager.GetObject("TubeFilled_255_255_128", resourceCulture); }
		}

		internal static Bitmap TubeFilled_64_128_128
		{
			get { return (Bitmap)ResourceManager.GetObject("TubeFilled_64_128_128", resourceCulture); }
		}
	}
}
