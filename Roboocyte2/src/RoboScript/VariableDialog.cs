using System.Windows.Forms;

namespace RoboScript
{
    /// <summary>
    /// Lets the user edit script variables: one row each with name, value and description; only the value can be edited.
    /// </summary>
    public class VariableDialog : Form
    {
        public DataGridView gvVariables = new DataGridView
        {
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            Height = 250
        };

        public VariableDialog()
        {
            Text = "Script Variables";
            gvVariables.Columns.Add("Name", "Name");
            gvVariables.Columns.Add("Value", "Value");
            gvVariables.Columns.Add("Description", "Description");
            gvVariables.Columns[0].ReadOnly = true;
            gvVariables.Columns[2].ReadOnly = true;
            Roboocyte2.DialogLayout.Build(this, new Button { Text = "OK", DialogResult = DialogResult.OK },
                new Button { Text = "Cancel", DialogResult = DialogResult.Cancel }, "", gvVariables);
            Width = 560;
            Height = 340;
        }
    }
}
