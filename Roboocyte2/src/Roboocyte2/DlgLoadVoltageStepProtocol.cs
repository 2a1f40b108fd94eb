/*
 * Fills a list with the protocol names that VoltageStepProtocolManager finds in a folder and
 * preselects the first; on OK the chosen name is mapped back to its file through the same name and
 * file pairs. Cancel leaves SelectedProtocolFilename as the empty string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Roboocyte2
{
    /// <summary>
    /// Lists the voltage step protocols of a folder by name; OK gives the file of the chosen one.
    /// </summary>
    public class DlgLoadVoltageStepProtocol : Form
    {
        /// <summary>
        /// Name and file pairs, Item1 of the loader's result; the list shows them in this order.
        /// </summary>
        private readonly List<Tuple<string, string>> protocols;
        public ListBox listBoxProtocols = new ListBox { Height = 200 };
        public Button buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK };

        public string SelectedProtocolFilename { get; private set; }

        public DlgLoadVoltageStepProtocol(string protocolDir)
        {
            Text = "Load Voltage Step Protocol";
            SelectedProtocolFilename = string.Empty;
            protocols = VoltageStepProtocolManager.LoadIVProtocols(protocolDir).Item1;
            foreach (Tuple<string, string> protocol in protocols)
                listBoxProtocols.Items.Add(protocol.Item1);
            if (listBoxProtocols.Items.Count > 0)
                listBoxProtocols.SelectedIndex = 0;
            buttonOK.Click += (sender, e) => SelectedProtocolFilename =
                VoltageStepProtocolManager.GetFileNameFromProtocolName(protocols, (string)listBoxProtocols.SelectedItem);
            DialogLayout.Build(this, buttonOK, new Button { Text = "Cancel", DialogResult = DialogResult.Cancel }, "Protocols:", listBoxProtocols);
            Height = 320;
        }
    }
}
