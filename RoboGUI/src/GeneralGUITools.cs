/*
 * Wraps MessageBox.Show so the program's standard dialogs all carry the product name as caption
 * and one OK button, with the icon marking error, warning or information; questions get Yes and
 * No.
 */
using System.Windows.Forms;

namespace RoboGUI
{
	/// <summary>
	/// The program's standard message boxes, titled with the product name.
	/// </summary>
	public static class GeneralGUITools
	{
		public static void DisplayStandardErrorMessage(string message)
		{
			MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static void DisplayStandardWarningMessage(string message)
		{
			MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		public static void DisplayStandardInfoMessage(string message)
		{
			MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Returns Yes or No as pressed, for the caller to branch on.
		/// </summary>
		public static DialogResult DisplayYesNoQuestion(string question)
		{
			return MessageBox.Show(question, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}
	}
}
