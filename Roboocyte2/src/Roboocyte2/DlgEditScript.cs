/*
 * Edits a script file in a syntax editor, saves it on Save or OK, and checks it by a run on a
 * script checker whose log messages land in the text box below the editor. The engine reports each
 * executed line through EvtDebugStep into lastStepLine; when the run ends in an error,
 * OnCheckFinished marks that line and moves to it, and the next check removes the mark. The window
 * bounds and splitter position come from the application settings and are written back on closing,
 * which also asks the checker to stop.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Nini.Config;
using QWhale.Editor;
using QWhale.Syntax.Parsers;
using QWhale.Syntax.Schemes;
using RoboCtl;
using RoboPropDll;
using RoboScript;
using Roboocyte2Tools.LiquidSetup;
using ScriptEngine;

namespace Roboocyte2
{
    /// <summary>
    /// The script editor: edits and saves a script, checks it by a dry run on the script checker
    /// (RoboScriptControlScriptCheck on RoboControllerScriptCheck, no robot moves) and inserts the file
    /// call of a voltage step protocol made in the protocol editor.
    /// </summary>
    public class DlgEditScript : Form, ILogger
    {
        /// <summary>
        /// Used only to ask for the sample rates offered in the protocol editor.
        /// </summary>
        private readonly ControlR2 ctl;
        private readonly ApplicationSettings appSettings;
        private readonly RoboScriptControlScriptCheck checker;
        /// <summary>
        /// The second item returned by InitSyntaxEdit, used as the line style that marks the
        /// failing line.
        /// </summary>
        private readonly int errorLineStyle;
        /// <summary>
        /// Line number as the engine reports it, 0 when none; the editor calls use it minus one.
        /// </summary>
        private int lastStepLine;
        public SyntaxEdit syntaxEditScript = new SyntaxEdit(null) { Dock = DockStyle.Fill };
        public TextBox textBoxLog = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        public Button buttonSave = new Button { Text = "Save" };
        public Button buttonCheck = new Button { Text = "Check Script", AutoSize = true };
        public Button buttonInsertProtocol = new Button { Text = "Insert IV Protocol...", AutoSize = true };
        private readonly SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };

        /// <summary>
        /// The edited script; the caller reloads it after OK.
        /// </summary>
        public string ScriptFileName { get; private set; }

        public DlgEditScript(ControlR2 ctl, string scriptFileName, EnScriptLang lang, ApplicationSettings appSettings, PropPlateConfig plateConfig,
            IniConfigSource roboScriptIni, ValveCompoundConfiguration valveCfg, GilsonCompoundConfiguration gilsonCfg)
        {
            this.ctl = ctl;
            this.appSettings = appSettings;
            ScriptFileName = scriptFileName;
            Text = "Edit Script - " + Path.GetFileName(scriptFileName);
            errorLineStyle = GlobalUtils.InitSyntaxEdit(lang, syntaxEditScript, new JavaScriptParser(), new LanguageParser(), null).Item2;
            syntaxEditScript.LoadFile(scriptFileName);

            // The checker gets its own controller built from the plate configuration alone, and
            // logs through this form as its ILogger.
            checker = new RoboScriptControlScriptCheck(new RoboControllerScriptCheck(plateConfig), lang, new RoboLogger(this),
                appSettings.ScriptConfig, roboScriptIni, valveCfg, gilsonCfg);
            // This handler only records the line; the finish handler goes through BeginInvoke
            // before it touches controls.
            checker.RSEngine.EvtDebugStep += info => lastStepLine = info.Line;
            checker.RSEngine.EvtScriptFinished += OnCheckFinished;

            buttonSave.Click += (sender, e) => Save();
            buttonCheck.Click += OnButtonCheckClick;
            buttonInsertProtocol.Click += OnButtonInsertProtocolClick;
            Button buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
            // OK saves before the dialog closes, so the caller that reloads ScriptFileName sees
            // the edits; Cancel leaves the file as last saved.
            buttonOK.Click += (sender, e) => Save();
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.AddRange(new System.Windows.Forms.Control[] { buttonSave, buttonCheck, buttonInsertProtocol, buttonOK, new Button { Text = "Cancel", DialogResult = DialogResult.Cancel } });
            split.Panel1.Controls.Add(syntaxEditScript);
            split.Panel2.Controls.Add(textBoxLog);
            Controls.Add(split);
            Controls.Add(buttons);
            StartPosition = FormStartPosition.Manual;
            SetBounds(appSettings.EditScriptWindowLeft, appSettings.EditScriptWindowTop, appSettings.EditScriptWindowWidth, appSettings.EditScriptWindowHeight);
            // Set in Load, once the split has its real height, and capped so the log panel keeps
            // its minimum size: with a height of 500 and Panel2MinSize 25, a stored 600 becomes
            // 474.
            Load += (sender, e) => split.SplitterDistance = Math.Min(appSettings.EditScriptSplitterDistance, split.Height - split.Panel2MinSize - 1);
            FormClosing += OnFormClosing;
        }

        /// <summary>
        /// Off the UI thread it reposts itself with BeginInvoke and returns at once; source and
        /// severity are not shown.
        /// </summary>
        public void LogMsg(enLogSource logSource, string msg, EnSeverity severity)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<enLogSource, string, EnSeverity>(LogMsg), logSource, msg, severity);
                return;
            }
            textBoxLog.AppendText(msg + Environment.NewLine);
        }

        private void Save()
        {
            syntaxEditScript.SaveFile(ScriptFileName);
        }

        /// <summary>
        /// Clears the log and the previous error mark before a new run; the check uses the editor's
        /// text, so unsaved edits are checked too.
        /// </summary>
        private void OnButtonCheckClick(object sender, EventArgs e)
        {
            textBoxLog.Clear();
            syntaxEditScript.Source.LineStyles.RemoveLineStyle(lastStepLine - 1);
            lastStepLine = 0;
            string errors;
            // False means the script did not start; otherwise the result arrives later through
            // OnCheckFinished.
            if (!checker.StartScript(new FileInfo(ScriptFileName), syntaxEditScript.Text, out errors))
                LogMsg(enLogSource.Script, "Syntax error: " + errors, EnSeverity.Error);
        }

        /// <summary>
        /// A line is marked only if the run ended with an error and at least one step was reported;
        /// the engine's message is logged in every case.
        /// </summary>
        private void OnCheckFinished(BranelorScript.ScriptFinishedEventArgs e)
        {
            BeginInvoke(new Action(() =>
            {
                string line = "";
                if (e.State != BranelorScript.ScriptFinishedState.sftNoError && lastStepLine > 0)
                {
                    syntaxEditScript.Source.LineStyles.SetLineStyle(lastStepLine - 1, errorLineStyle);
                    syntaxEditScript.MoveToLine(lastStepLine - 1);
                    line = " (line " + lastStepLine + ")";
                }
                LogMsg(enLogSource.Script, "Check finished: " + e.Msg + line, EnSeverity.Info);
            }));
        }

        /// <summary>
        /// The protocol dialog signals a saved protocol with Yes, not OK; the call is appended at
        /// the end of the script.
        /// </summary>
        private void OnButtonInsertProtocolClick(object sender, EventArgs e)
        {
            DlgVoltageStepProtocol dlg = new DlgVoltageStepProtocol(appSettings.PathScriptFiles, Application.ProductVersion, ctl.GetListOfAvailableSampleRates(), true);
            if (dlg.ShowDialog() == DialogResult.Yes)
                syntaxEditScript.Text += Environment.NewLine + "Robo2.RecordIVProtocol(\"" + dlg.Protocol.ProtocolName + "\");";
        }

        /// <summary>
        /// The checker is stopped first; the bounds and splitter position are then stored whether
        /// the dialog ends with OK or Cancel.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            checker.StopScript(BranelorScript.EnScriptStopReason.ApplicationClosed);
            appSettings.EditScriptWindowLeft = Left;
            appSettings.EditScriptWindowTop = Top;
            appSettings.EditScriptWindowWidth = Width;
            appSettings.EditScriptWindowHeight = Height;
            appSettings.EditScriptSplitterDistance = split.SplitterDistance;
            appSettings.SaveEditScriptGUIToIni();
        }
    }
}
