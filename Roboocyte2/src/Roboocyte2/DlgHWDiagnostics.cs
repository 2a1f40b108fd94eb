/*
 * Shows a diagnostics text, given whole to the constructor and not refreshed, in a read-only,
 * scrollable monospaced box with one OK button.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Roboocyte2
{
    /// <summary>
    /// Shows the hardware diagnostics text read-only.
    /// </summary>
    public class DlgHWDiagnostics : Form
    {
        public TextBox textBoxDiagnostics = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Font = new Font(FontFamily.GenericMonospace, 9) };

        public DlgHWDiagnostics(string text)
        {
            Text = "Hardware Diagnostics";
            textBoxDiagnostics.Text = text;
            // The box gets a height of 300 and the form is then made 400 high so it fits below the
            // caption.
            textBoxDiagnostics.Height = 300;
            DialogLayout.Build(this, new Button { Text = "OK", DialogResult = DialogResult.OK }, null, "", textBoxDiagnostics);
            Height = 400;
        }
    }
}
