using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;
using System.Linq;
using System.ComponentModel.Design;

using Nini.Config;

using Roboocyte2Tools;
using Roboocyte2Tools.LiquidSetup;



using Roboocyte2.Properties;

namespace Roboocyte2
{
	/// <summary>
	/// Class implements tab 'Manual Control'. Allows the user to select
	/// 1. different clamping modes (current, voltage)
	/// 2. select voltage (assigns the corresponding value to 'clamp voltage')
	/// 3. select current (assigns the corresponding value to 'clamp current')
	/// ... and to record and save related data as recording traces.
	/// </summary>
	partial class DlgManualMode : Form, IDataEvents
	{
		#region Private Data Members

		private RoboCtl.ControlR2 roboControl;

		private Recorder recorder;

		private ApplicationSettings appSettings;
		private RoboPropDll.PlateSettings plateSettings;
		
		private RoboScript.RoboScriptControlBase scriptControl;

		private Keys pressedMoveKey;

		/// <summary>
		/// Volatile, so a write on one thread is seen by the next read on any other thread; a test
		/// followed by a set is still not atomic.
		/// </summary>
		private volatile bool voltageStepProtocolRunning;
		private volatile bool ltDataAcquisitionRunning;
		private volatile bool ltRecordingOn;
		
		VoltageStepProtocol stepProtocol;
		string selectedProtocolFileName;
		private GilsonCompoundConfiguration GilsonConfig;
		private ValveCompoundConfiguration ValveConfig;

		private string currentPlateFileName;
		Robo2DataDisplay.PropertyGUI2Y displayLongTermProperty;
		Robo2DataDisplay.PanelIOC2YLongTerm displayLongTerm;
		Robo2DataDisplay.PropertyGUIMode displayRecordingProperty;
		Robo2DataDisplay.PanelIOCModeRecording displayRecording;

		private int wellID;
		private int recordingID;
		private int wellRecordingID;
		private int currentIvCurveID;

		/// <summary>
		/// Volatile, so a cancel set on one thread is seen by reads on others.
		/// </summary>
		private volatile bool rtTableCanceled;
		private List<RoboScript.RealtimeTableManager> rtTables;

		private bool GilsonPumpOn;

		// clean valves
		private int timerCleanValvesCount;
		private int numberOfCleanedValves;
		private int currentCleanedValve;
		private int firstValveToClean;
		private int lastValveToClean;

		// for loading and saving to and from DB
		private Robo2DB.Robo2DBManager dbManager;

		/// <summary>
		/// Volatile for the same cross-thread visibility as the flags above.
		/// </summary>
		private volatile bool isDataAcquisitionStopped;
		/// <summary>
		/// Reads and writes of a volatile int are atomic and never cached, so one value can be
		/// shared across threads without a lock; read-modify-write updates are still not atomic.
		/// </summary>
		private volatile int latestValue_UV;
		private volatile int latestValue_UC;

		private bool formLoaded;

		private int ivCurveWaitTime;
		private int ivCurveTimerTime;
		#endregion Private Data Members
	}
}
