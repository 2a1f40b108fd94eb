using System;
using System.Windows.Forms;

namespace Roboocyte2
{
    static class Program
    {
        /// <summary>
        /// Shows the Debug menu (IV protocol debugging, batch test, dummy plate); on in a Debug build.
        /// </summary>
        public static bool BRANELORDebugMode;

        /// <summary>
        /// Shows the expert controls of the manual mode; on in a Debug build.
        /// </summary>
        public static bool PowerUser;

        [STAThread]
        static void Main(string[] args)
        {
#if DEBUG
            BRANELORDebugMode = true;
            PowerUser = true;
#endif
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(args));
        }
    }
}
