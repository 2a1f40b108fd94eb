using System;
using System.Windows.Forms;

namespace Roboocyte2.LiquidSetup
{
	public static class Program
	{
		/// <summary>
		/// Reads Roboocyte2's liquid settings (a failure is shown and ends the program), lets the user
		/// choose valve or Gilson handling and the liquid folder, then runs the editor for that kind.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();
			ApplicationSettings settings = new ApplicationSettings();
			string errorMsg;
			if (!settings.ReadLiquidHandlingInfoFromRobo2(out errorMsg))
			{
				MessageBox.Show(errorMsg, MainFormLiquidSetup.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			DlgSelectLiquidHandling dlg = new DlgSelectLiquidHandling();
			dlg.LiquidPath = settings.PathLiquidFiles;
			dlg.DisableGilsonSelection = !settings.GilsonUsed;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				Application.Run(new MainFormLiquidSetup(dlg.LiquidPath, dlg.GilsonLiquidHandling ? settings.GilsonDeviceDescription : null));
			}
		}
	}
}
