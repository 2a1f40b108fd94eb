/*
 * Serves as the bridge between scripts run by a BranelorScript engine and the instrument control:
 * nearly every public method forwards to a RoboScriptControlBase, sometimes after shifting valve
 * numbers or scaling time bounds. The constructor publishes integer constants into the engine.
 * InitStandardVariables copies a set of dialog variables into a local list, publishes their values
 * to the engine and registers setter functions that keep the list and the engine in step.
 * InitForScriptStart must run before each script run; it zeroes the measurement values, snapshots
 * the file name, date and time into the engine, and rebuilds the variable list. Clamp values are
 * stored in volatile fields behind a shared lock, while ROI and alignment values are read live
 * from the control object on every access.
 */
using System;
using System.Collections.Generic;
using ScriptEngine;
using Robo2DB;

namespace RoboScript
{	
	public class ScriptObjectRobo
	{
		#region Contsnts
		private const int INDEX_OF_FIRST_ROI = 1;
		//
		public const int REC_TAG_UNKNOWN = 0;
		/// <summary>
		/// Recording tags that the constructor publishes into the engine under the same names, so a
		/// script can pass them back through TransmitRecording; NUM_REC_TAGS counts the tags 0 to 4
		/// and is not published.
		/// </summary>
		public const int REC_TAG_REF_COMPOUND = 1;
		public const int REC_TAG_COMPOUND = 2;
		public const int REC_TAG_REF_VOLTAGE = 3;
		public const int REC_TAG_VOLTAGE = 4;
		public const int NUM_REC_TAGS = 5;
		//
		public const int DISP_SINGLE = 0;
		/// <summary>
		/// Display mode values, also published into the engine; NUM_DISP_MODES is not published.
		/// </summary>
		public const int DISP_OVERLAY = 1;
		public const int NUM_DISP_MODES = 2;
		//
		public const int MAX_NUM_ROIS = 8;
		#endregion

		#region Members
		/// <summary>
		/// Target of Log and PrintStandardVariables, both of which write with the Script log
		/// source.
		/// </summary>
		private RoboLogger Logger;
		/// <summary>
		/// Receives every published variable and every registered Set_ function; it must be
		/// assigned before InitStandardVariables runs.
		/// </summary>
		private ScriptEngine.BranelorScript RSEngine;  
		/// <summary>
		/// Target that nearly every script command forwards to; the resistance, alignment and
		/// numbered ROI properties also read through it on each access.
		/// </summary>
		private RoboScriptControlBase ScriptControl;
		/// <summary>
		/// Local mirror of the standard dialog variables, with values kept as strings;
		/// ShowStandardDialog relies on its order to match dialog rows by index.
		/// </summary>
		private List<DialogVariable> StandardVariables;
		private bool IsScriptCheck;

		/// <summary>
		/// Guards the five volatile clamp value fields behind VALUE, VALUE_UV, VALUE_US, VALUE_UC
		/// and VALUE_IC.
		/// </summary>
		private object lockForDataThread = new object();

		/// <summary>
		/// Filled once in the constructor from ScriptControl.GetMaxNumValves and published to the
		/// engine as MAX_NUM_VALVES.
		/// </summary>
		public int MAX_NUM_VALVES;
		/// <summary>
		/// The -100 here is only a start value; the constructor overwrites it with the analyzer's
		/// INVALID_ROI_INDEX.
		/// </summary>
		public int INVALID_ROI_INDEX = -100;
		#endregion

		#region Properties
		/// <summary>
		/// Created in the constructor and emptied by InitForScriptStart at the start of each run.
		/// </summary>
		private RealtimeTableManager RTTable
		{
			get;
			set;
		}

		/// <summary>
		/// Initialised to an empty list by the constructor; SelectedWellNames below stays null
		/// until something assigns it.
		/// </summary>
		public List<int> SelectedWells
		{
			get;
			set;
		}

		public List<string> SelectedWellNames
		{
			get;
			set;
		}
		/// <summary>
		/// Reads and writes value_Clamp under lockForDataThread, so a reader never interleaves with
		/// a writer of any of the five clamp values.
		/// </summary>
		public int VALUE
		{
			get
			{
				lock (lockForDataThread)
				{
					return value_Clamp;
				}
			}
			set
			{	lock(lockForDataThread)
				{	value_Clamp = value;
				}
			}
		}
		/// <summary>
		/// Uses the same locked pattern as VALUE; the constructor and InitForScriptStart both reset
		/// it to 0, as they do VALUE_US, VALUE_UC and VALUE_IC.
		/// </summary>
		public int VALUE_UV
		{
			get
			{
				lock (lockForDataThread)
				{
					return value_UV;
				}
			}
			set
			{
				lock (lockForDataThread)
				{
					value_UV = value;
				}
			}
		}
		public int VALUE_US
		{
			get
			{
				lock (lockForDataThread)
				{
					return value_US;
				}
			}
			set
			{
				lock (lockForDataThread)
				{
					value_US = value;
				}
			}
		}
		public int VALUE_UC
		{
			get
			{
				lock (lockForDataThread)
				{
					return value_UC;
				}
			}
			set
			{
				lock (lockForDataThread)
				{
					value_UC = value;
				}
			}
		}
		public int VALUE_IC
		{
			get
			{
				lock (lockForDataThread)
				{
					return value_IC;
				}
			}
			set
			{
				lock (lockForDataThread)
				{
					value_IC = value;
				}
			}
		}
		/// <summary>
		/// Queried from ScriptControl on every read with no caching and no lock, so two reads can
		/// return different values.
		/// </summary>
		public int RESISTANCE_U
		{
			get
			{
				return ScriptControl.GetResistance_U();
			}
		}
		public int RESISTANCE_I
		{
			get
			{
				return ScriptControl.GetResistance_I();
			}
		}
		/// <summary>
		/// These backing fields are volatile and are also accessed only through the locked
		/// properties above.
		/// </summary>
		private volatile int value_Clamp;
		private volatile int value_UV;
		private volatile int value_US;
		private volatile int value_UC;
		private volatile int value_IC;
		//
		public string SCRIPT_FILE
		{
			// Assigned in InitForScriptStart and published to the engine at the same time.
			get;
			set;
		}
		/// <summary>
		/// Computed afresh on every read as a four-digit year, month and day, zero-padded; the
		/// engine only gets the snapshot taken in InitForScriptStart.
		/// </summary>
		public string DATE_NOW
		{
			get
			{
				return DateTime.Now.ToString("yyyy-MM-dd");
			}
		}
		/// <summary>
		/// Uses the 24-hour clock because of the HH pattern; the engine sees only the time at which
		/// InitForScriptStart ran.
		/// </summary>
		public string TIME_NOW
		{
			get
			{
				return DateTime.Now.ToString("HH:mm:ss");
			}
		}
		/// <summary>
		/// TIME and TIME_S are plain stored values that the constructor and InitForScriptStart
		/// reset to 0.
		/// </summary>
		public int TIME
		{
			get;
			set;
		}
		public int TIME_S
		{
			get;
			set;
		}

		/// <summary>
		/// Each ALIGNMENT property asks ScriptControl for the current position whenever it is read.
		/// </summary>
		public int ALIGNMENT_X
		{
			get
			{
				return ScriptControl.GetAlignmentPositionX();
			}
		}

		public int ALIGNMENT_Y
		{
			get
			{
				return ScriptControl.GetAlignmentPositionY();
			}
		}

		public int ALIGNMENT_Z
		{
			get
			{
				return ScriptControl.GetAlignmentPositionZ();
			}
		}
		//
		public int MINIMUM
		{
			// MINIMUM through BASELINE_AVERAGE are plain stored values without scaling, unlike the
			// numbered ROI properties below, which convert on read.
			get;
			set;
		}

		public int POS_MINIMUM
		{
			get;
			set;
		}

		public int MAXIMUM
		{
			get;
			set;
		}

		public int POS_MAXIMUM
		{
			get;
			set;
		}

		public int AVERAGE
		{
			get;
			set;
		}

		public double AREA
		{
			get;
			set;
		}

		public int BASELINE_AVERAGE
		{
			get;
			set;
		}

		//
		public int MINIMUM1
		{
			get
			{
				// The cast binds to the array element before the division, so this is integer
				// division on an int: an element of 123456 gives 12.
				return (int)ScriptControl.CurrentAdditionalROIMinimum[1] / 10000;
			}
		}

		public int POS_MINIMUM1
		{
			get
			{
				// Here the division happens first, in the element's own type, and the cast
				// follows, so an element of 2500 gives 2.
				return (int)(ScriptControl.CurrentAdditionalROIPosMinimum[1] / 1000);
			}
		}

		public int MAXIMUM1
		{
			get
			{
				return (int)ScriptControl.CurrentAdditionalROIMaximum[1] / 10000;
			}
		}

		public int POS_MAXIMUM1
		{
			get
			{
				return (int)(ScriptControl.CurrentAdditionalROIPosMaximum[1] / 1000);
			}
		}

		public int AVERAGE1
		{
			get
			{
				// The average is cast to int without any scaling; AREA1 below returns the area as
				// a double, unscaled.
				return (int)ScriptControl.CurrentAdditionalROIAverage[1];
			}
		}

		public double AREA1
		{
			get
			{
				return ScriptControl.CurrentAdditionalROIArea[1];
			}
		}
		//
		public int MINIMUM2
		{
			get
			{
				// Uses the same scaling as the ROI 1 group; each numbered group reads its own
				// index of the same arrays, and indices 1 to 9 map to suffixes 1 to 9.
				return (int)ScriptControl.CurrentAdditionalROIMinimum[2] / 10000;
			}
		}

		public int POS_MINIMUM2
		{
			get
			{
				return (int)(ScriptControl.CurrentAdditionalROIPosMinimum[2] / 1000);
			}
		}

		public int MAXIMUM2
		{
			get
			{
				return (int)ScriptControl.CurrentAdditionalROIMaximum[2] / 10000;
			}
		}

		public int POS_MAXIMUM2
		{
			get
			{
				return (int)(ScriptControl.CurrentAdditionalROIPosMaximum[2] / 1000);
			}
		}

		public int AVERAGE2
		{
			get
			{
				return (int)ScriptControl.CurrentAdditionalROIAverage[2];
			}
		}

		public double AREA2
		{
			get
			{
				return ScriptControl.CurrentAdditionalROIArea[2];
			}
		}
		//
		public int MINIMUM3
		{
			get
			{
				return (int)ScriptControl.CurrentAdditionalROIMinimum[3] / 10000;
			}
		}

		public int POS_MINIMUM3
		{
			get
			{
				return (int)(ScriptControl.CurrentAdditionalROIPosMinimum[3] / 1000);
			}
		}

		public int MAXIMUM3
		{
			get
			{
				return (int)ScriptControl.CurrentAdditionalROIMaximum[3] / 10000;
			}
		}

		public int POS_MAXIMUM3
		{
			get
			{
				return (int)(ScriptControl.CurrentAdditionalROIPosMaximum[3] / 1000);
			}
		}

		public int AVERAGE3
		{
			get
			{
				return (int)ScriptControl.CurrentAdditionalROIAverage[3];
			}
		}

		public double AREA3
		{
			get
			{
				return ScriptControl.CurrentAdditionalROIArea[3];
			}
		}
		//
		public int MINIMUM4
		{
			get
			{
				return (int)ScriptControl.CurrentAdditionalROIMinimum[4] / 10000;
			}
		}

		public int POS_MINIMUM4
		{
			get
			{
				return (int)(ScriptControl.CurrentAdditionalROIPosMinimum[4] / 1000);
			}
		}

		public int MAXIMUM4
		{
			get
			{
				return (int)ScriptControl.CurrentAdditionalROIMaximum[4] / 10000;
			}
		}

		public int POS_MAXIMUM4
		{
			get
			{
				return (int)(ScriptControl.CurrentAdditionalROIPosMaximum[4] / 1000);
			}
		}

		public int AVERAGE4
		{
			get
			{
				return (int)ScriptControl.CurrentAdditionalROIAverage[4];
			}
		}

		public double AREA4
		{
			get
			{
				return ScriptControl.CurrentAdditionalROIArea[4];
			}
		}
		//
		public int MINIMUM5
		{
			get
			{
				return (int)ScriptControl.CurrentAdditionalROIMinimum[5] / 10000;
			}
		}

		public int POS_MINIMUM5
		{
			get
			{
				return (int)(ScriptControl.CurrentAdditionalROIPosMinimum[5] / 1000);
			}
		}

		public int MAXIMUM5
		{
			get
			{
				return (int)ScriptControl.CurrentAdditionalROIMaximum[5] / 10000;
			}
		}

		public int POS_MAXIMUM5
		{
			get
			{
				return (int)(ScriptControl.CurrentAdditionalROIPosMaximum[5] / 1000);
			}
		}

		public int AVERAGE5
		{
			get
			{
				return (int)ScriptControl.CurrentAdditionalROIAverage[5];
			}
		}

		public double AREA5
		{
			get
			{
				return ScriptControl.CurrentAdditionalROIArea[5];
			}
		}
		//
		public int MINIMUM6
		{
			get
			{
				return (int)ScriptControl.CurrentAdditionalROIMinimum[6] / 10000;
			}
		}

		public int POS_MINIMUM6
		{
			get
			{
				return (int)(ScriptControl.CurrentAdditionalROIPosMinimum[6] / 1000);
			}
		}

		public int MAXIMUM6
		{
			get
			{
				return (int)ScriptControl.CurrentAdditionalROIMaximum[6] / 10000;
			}
		}

		public int POS_MAXIMUM6
		{
			get
			{
				return (int)(ScriptControl.CurrentAdditionalROIPosMaximum[6] / 1000);
			}
		}

		public int AVERAGE6
		{
			get
			{
				return (int)ScriptControl.CurrentAdditionalROIAverage[6];
			}
		}

		public double AREA6
		{
			get
			{
				return ScriptControl.CurrentAdditionalROIArea[6];
			}
		}
		//
		public int MINIMUM7
		{
			get
			{
				return (int)ScriptControl.CurrentAdditionalROIMinimum[7] / 10000;
			}
		}

		public int POS_MINIMUM7
		{
			get
			{
				return (int)(ScriptControl.CurrentAdditionalROIPosMinimum[7] / 1000);
			}
		}

		public int MAXIMUM7
		{
			get
			{
				return (int)ScriptControl.CurrentAdditionalROIMaximum[7] / 10000;
			}
		}

		public int POS_MAXIMUM7
		{
			get
			{
				return (int)(ScriptControl.CurrentAdditionalROIPosMaximum[7] / 1000);
			}
		}

		public int AVERAGE7
		{
			get
			{
				return (int)ScriptControl.CurrentAdditionalROIAverage[7];
			}
		}

		public double AREA7
		{
			get
			{
				return ScriptControl.CurrentAdditionalROIArea[7];
			}
		}
		//
		public int MINIMUM8
		{
			get
			{
				return (int)ScriptControl.CurrentAdditionalROIMinimum[8] / 10000;
			}
		}

		public int POS_MINIMUM8
		{
			get
			{
				return (int)(ScriptControl.CurrentAdditionalROIPosMinimum[8] / 1000);
			}
		}

		public int MAXIMUM8
		{
			get
			{
				return (int)ScriptControl.CurrentAdditionalROIMaximum[8] / 10000;
			}
		}

		public int POS_MAXIMUM8
		{
			get
			{
				return (int)(ScriptControl.CurrentAdditionalROIPosMaximum[8] / 1000);
			}
		}

		public int AVERAGE8
		{
			get
			{
				return (int)ScriptControl.CurrentAdditionalROIAverage[8];
			}
		}

		public double AREA8
		{
			get
			{
				return ScriptControl.CurrentAdditionalROIArea[8];
			}
		}
		//
		public int MINIMUM9
		{
			get
			{
				return (int)ScriptControl.CurrentAdditionalROIMinimum[9] / 10000;
			}
		}

		public int POS_MINIMUM9
		{
			get
			{
				return (int)(ScriptControl.CurrentAdditionalROIPosMinimum[9] / 1000);
			}
		}

		public int MAXIMUM9
		{
			get
			{
				return (int)ScriptControl.CurrentAdditionalROIMaximum[9] / 10000;
			}
		}

		public int POS_MAXIMUM9
		{
			get
			{
				return (int)(ScriptControl.CurrentAdditionalROIPosMaximum[9] / 1000);
			}
		}

		public int AVERAGE9
		{
			get
			{
				return (int)ScriptControl.CurrentAdditionalROIAverage[9];
			}
		}

		public double AREA9
		{
			get
			{
				return ScriptControl.CurrentAdditionalROIArea[9];
			}
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Assigns the engine and the control before anything uses them, because
		/// InitStandardVariables calls RSEngine and the last step queries ScriptControl.
		/// </summary>
		public ScriptObjectRobo(RoboScriptControlBase scriptControl, RoboLogger logger, ScriptEngine.BranelorScript engine, StandardDialogVariableHandler variables, bool isScriptCheck)
		{
			Logger = logger;
			RSEngine = engine;
			IsScriptCheck = isScriptCheck;
			ScriptControl = scriptControl;
			SelectedWells = new List<int>();
			//
			RTTable = new RealtimeTableManager(logger, false);
			StandardVariables = new List<DialogVariable>();
			// Copies the caller's variables into StandardVariables and registers the 24 Set_
			// functions in the engine.
			InitStandardVariables(variables);
			//
			INVALID_ROI_INDEX = PropRobo2Analyzer.AnalysisROIs.INVALID_ROI_INDEX;
			
			// Zeroes the measurement values and timers; InitForScriptStart repeats these resets
			// before each run.
			VALUE_UV = 0;
			VALUE_US = 0;
			VALUE_UC = 0;
			VALUE_IC = 0;
			TIME = 0;
			TIME_S = 0;
			//
			RSEngine.SetVariable("REC_TAG_UNKNOWN", REC_TAG_UNKNOWN);
			// The tags are published as plain integers, so a script passes these same numbers back
			// into TransmitRecording.
			RSEngine.SetVariable("REC_TAG_REF_COMPOUND", REC_TAG_REF_COMPOUND);
			RSEngine.SetVariable("REC_TAG_COMPOUND", REC_TAG_COMPOUND);
			RSEngine.SetVariable("REC_TAG_VOLTAGE", REC_TAG_VOLTAGE);
			RSEngine.SetVariable("REC_TAG_REF_VOLTAGE", REC_TAG_REF_VOLTAGE);
			//
			RSEngine.SetVariable("DISP_SINGLE", DISP_SINGLE);
			RSEngine.SetVariable("DISP_OVERLAY", DISP_OVERLAY);
			//
			RSEngine.SetVariable("MAX_NUM_ROIS", MAX_NUM_ROIS);
			// Queried once per instance, so a later change in the control's valve count is not
			// seen by this object or by the engine.
			MAX_NUM_VALVES = ScriptControl.GetMaxNumValves();
			RSEngine.SetVariable("MAX_NUM_VALVES", MAX_NUM_VALVES);
		}
		#endregion
		#region Methods - Init
		/// <summary>
		/// Resets per-run state, then publishes SCRIPT_FILE, DATE_NOW and TIME_NOW as values
		/// captured at this moment, so a script sees its start date and time rather than the
		/// current clock.
		/// </summary>
		public void InitForScriptStart(string scriptFileName, StandardDialogVariableHandler variables)
		{
			VALUE_UV = 0;
			VALUE_US = 0;
			VALUE_UC = 0;
			VALUE_IC = 0;
			TIME = 0;
			TIME_S = 0;
			SCRIPT_FILE = scriptFileName;
			RSEngine.SetVariable("SCRIPT_FILE", SCRIPT_FILE);
			RSEngine.SetVariable("DATE_NOW", DATE_NOW);
			RSEngine.SetVariable("TIME_NOW", TIME_NOW);
			RTTable.Clear();
			// Clearing first stops entries from piling up across runs; without it Find would keep
			// returning the stale first match for each name.
			StandardVariables.Clear();
			InitStandardVariables(variables);
		}
		#endregion Methods

		#region Methods - Script
		public void TransmitRecording(int tag)
		{
			ScriptControl.TransmitRecordingTag(tag);
		}
		public void TransmitVoltage(int value)
		{
			// Without an ROI index, the call targets the main analysis ROI through
			// ANALYSIS_ROI_MARKER.
			ScriptControl.TransmitVoltage(value, RoboScriptControlBase.ANALYSIS_ROI_MARKER);
		}
		public void TransmitVoltage(int value, int roiIndex)
		{
			ScriptControl.TransmitVoltage(value, roiIndex);
		}
		public void TransmitCompoundValve(int valve)
		{
			// Script valve numbers are shifted by VALVE_OFF_BY_ONE before reaching the control;
			// OpenValve and the non-Gilson wash cycles apply the same shift.
			ScriptControl.TransmitCompoundValve(valve - RoboPropDll.LiquidHandlingInfos.VALVE_OFF_BY_ONE, RoboScriptControlBase.ANALYSIS_ROI_MARKER);
		}
		public void TransmitCompoundValve(int valve, int roiIndex)
		{
			ScriptControl.TransmitCompoundValve(valve - RoboPropDll.LiquidHandlingInfos.VALVE_OFF_BY_ONE, roiIndex);
		}
		public void TransmitCompoundGilson(int slot, int tube)
		{
			// Both the slot and the tube are shifted by the same valve constant.
			ScriptControl.TransmitCompoundGilson(slot - RoboPropDll.LiquidHandlingInfos.VALVE_OFF_BY_ONE, tube - RoboPropDll.LiquidHandlingInfos.VALVE_OFF_BY_ONE, RoboScriptControlBase.ANALYSIS_ROI_MARKER);
		}
		public void TransmitCompoundGilson(int slot, int tube, int roiIndex)
		{
			ScriptControl.TransmitCompoundGilson(slot - RoboPropDll.LiquidHandlingInfos.VALVE_OFF_BY_ONE, tube - RoboPropDll.LiquidHandlingInfos.VALVE_OFF_BY_ONE, roiIndex);
		}
		public void SetWellInfo(string key, string value)
		{
			ScriptControl.SetWellInfo(key, value);
		}
		public void SetRecordingSeries(int series)
		{
			ScriptControl.SetRecordingSeries(series);
		}
		public void RecordIVProtocol(string protocolName)
		{
			ScriptControl.RecordIVProtocol(protocolName);
		}
		public void StartRecording()
		{
			ScriptControl.StartRecording();
		}
		public void StopRecording()
		{
			ScriptControl.StopRecording();
		}
		public void StartControlRecording()
		{
			ScriptControl.StartLTRecording();
		}
		public void StopControlRecording()
		{
			ScriptControl.StopLTRecording();
		}
		public void SetSampleRate(int sampleRate)
		{
			// The control returns the rate it actually accepted, and that value, not the requested
			// one, is written to the engine and to the SAMPLERATE variable.
			int allowedSampleRate = ScriptControl.SetSampleRate(sampleRate);
			RSEngine.SetVariable("SAMPLERATE", allowedSampleRate);
			DialogVariable variable = StandardVariables.Find(x => x.name == "SAMPLERATE");
			// Requires a standard variable named SAMPLERATE; if none exists, Find returns null and
			// this assignment throws.
			variable.value = allowedSampleRate.ToString();
		}
		public void SetControlSampleRate(int sampleRate)
		{
			// The requested rate goes to the control unchanged, while the value stored for the
			// script is clamped to 5 through MAX_RECORDING_SAMPLE_RATE: a request of 2 is stored
			// as 5, and one above the maximum is stored as the maximum.
			ScriptControl.SetControlSampleRate(sampleRate);
			int allowedSampleRate = sampleRate;
			if (sampleRate < 5)
			{
				allowedSampleRate = 5;
			}
			else if (sampleRate > RoboCtl.ControlR2.MAX_RECORDING_SAMPLE_RATE)
			{
				allowedSampleRate = RoboCtl.ControlR2.MAX_RECORDING_SAMPLE_RATE;
			}
			RSEngine.SetVariable("CONTROL_SAMPLERATE", allowedSampleRate);
			DialogVariable variable = StandardVariables.Find(x => x.name == "CONTROL_SAMPLERATE");
			// Like SetSampleRate, this needs a CONTROL_SAMPLERATE entry in StandardVariables, or
			// the assignment throws.
			variable.value = allowedSampleRate.ToString();
		}
		//
		public void Log(string msg)
		{
			Logger.LogLine(Roboocyte2.enLogSource.Script, msg);
		}
		public void Information(string msg)
		{
			ScriptControl.Information(msg);
		}
		/// <summary>
		/// Returns the answer obtained by ScriptControl.Question, so a script can branch on it.
		/// </summary>
		public bool Question(string msg)
		{
			return ScriptControl.Question(msg);
		}
		public void Wait(int sec)
		{
			ScriptControl.Wait(sec);
		}
		public void WaitMilliSec(int ms)
		{
			ScriptControl.WaitMilliSec(ms);
		}
		public void StartTimer()
		{
			ScriptControl.StartTimer();
		}
		public void WaitForTimer(int seconds)
		{
			ScriptControl.WaitForTimer(seconds);
		}
		#endregion

		#region Methods - Standard Variables
		/// <summary>
		/// Publishes each variable to the engine as an int through GetIntValue, while the list
		/// keeps the string form; the setters are Action&lt;double&gt; and are cast back to int in
		/// SetStandardVariableValueCast.
		/// </summary>
		private void InitStandardVariables(StandardDialogVariableHandler variables)
		{
			foreach (DialogVariable var in variables)
			{
				StandardVariables.Add(var);
				RSEngine.SetVariable(var.name, var.GetIntValue());
			}
			//
			RSEngine.SetFunction("Set_MIN_RESISTANCE_I", new Action<double>(Set_MIN_RESISTANCE_I));
			RSEngine.SetFunction("Set_MAX_RESISTANCE_I", new Action<double>(Set_MAX_RESISTANCE_I));
			RSEngine.SetFunction("Set_MIN_RESISTANCE_U", new Action<double>(Set_MIN_RESISTANCE_U));
			RSEngine.SetFunction("Set_MAX_RESISTANCE_U", new Action<double>(Set_MAX_RESISTANCE_U));
			RSEngine.SetFunction("Set_DCOFFSET_RANGE", new Action<double>(Set_DCOFFSET_RANGE));
			RSEngine.SetFunction("Set_DCOFFSET_DELAY", new Action<double>(Set_DCOFFSET_DELAY));
			RSEngine.SetFunction("Set_DCOFFSET_WAIT", new Action<double>(Set_DCOFFSET_WAIT));
			RSEngine.SetFunction("Set_DCOFFSET_ATTEMPTS", new Action<double>(Set_DCOFFSET_ATTEMPTS));
			RSEngine.SetFunction("Set_MIN_RMP", new Action<double>(Set_MIN_RMP));
			RSEngine.SetFunction("Set_IMPALEMENT_STEPS_I", new Action<double>(Set_IMPALEMENT_STEPS_I));
			RSEngine.SetFunction("Set_IMPALEMENT_STEPS_U", new Action<double>(Set_IMPALEMENT_STEPS_U));
			RSEngine.SetFunction("Set_IMPALEMENT_STEPS", new Action<double>(Set_IMPALEMENT_STEPS));
			RSEngine.SetFunction("Set_IMPALEMENT_STEP", new Action<double>(Set_IMPALEMENT_STEP));
			RSEngine.SetFunction("Set_IMPALEMENT_WAIT", new Action<double>(Set_IMPALEMENT_WAIT));
			RSEngine.SetFunction("Set_MIN_INITIAL_LEAKCURRENT", new Action<double>(Set_MIN_INITIAL_LEAKCURRENT));
			RSEngine.SetFunction("Set_MAX_INITIAL_LEAKCURRENT", new Action<double>(Set_MAX_INITIAL_LEAKCURRENT));
			RSEngine.SetFunction("Set_MIN_LEAKCURRENT", new Action<double>(Set_MIN_LEAKCURRENT));
			RSEngine.SetFunction("Set_MAX_LEAKCURRENT", new Action<double>(Set_MAX_LEAKCURRENT));
			RSEngine.SetFunction("Set_LEAKCURRENT_WAIT", new Action<double>(Set_LEAKCURRENT_WAIT));
			RSEngine.SetFunction("Set_LEAKCURRENT_ATTEMPTS", new Action<double>(Set_LEAKCURRENT_ATTEMPTS));
			RSEngine.SetFunction("Set_AMPLIFIER_GAIN_P", new Action<double>(Set_AMPLIFIER_GAIN_P));
			RSEngine.SetFunction("Set_AMPLIFIER_GAIN_I", new Action<double>(Set_AMPLIFIER_GAIN_I));
			RSEngine.SetFunction("Set_SAMPLERATE", new Action<double>(Set_SAMPLERATE));
			RSEngine.SetFunction("Set_CONTROL_SAMPLERATE", new Action<double>(Set_CONTROL_SAMPLERATE));
		}
		//
		internal void SetStandardVariableValueCast(string name, double value)
		{
			// The cast truncates toward zero: 12.9 becomes 12 and -3.7 becomes -3.
			SetStandardVariableValue(name, (int)value);
		}
		internal void SetStandardVariableValue(string name, int value)
		{
			// An unknown name is silently ignored; otherwise the list (as a string) and the engine
			// (as an int) are updated together so both hold the same value.
			DialogVariable variable = StandardVariables.Find(x => x.name == name);
			if (variable == null)
			{
				return;
			}
			variable.value = value.ToString();
			RSEngine.SetVariable(name, value);
		}
		//
		public void Set_MIN_RESISTANCE_I(double value)
		{
			// Each Set_ wrapper fixes one variable name and exists so the engine can call it by
			// that name.
			SetStandardVariableValueCast("MIN_RESISTANCE_I", value);
		}
		public void Set_MAX_RESISTANCE_I(double value)
		{
			SetStandardVariableValueCast("MAX_RESISTANCE_I", value);
		}
		public void Set_MIN_RESISTANCE_U(double value)
		{
			SetStandardVariableValueCast("MIN_RESISTANCE_U", value);
		}
		public void Set_MAX_RESISTANCE_U(double value)
		{
			SetStandardVariableValueCast("MAX_RESISTANCE_U", value);
		}
		public void Set_DCOFFSET_RANGE(double value)
		{
			SetStandardVariableValueCast("DCOFFSET_RANGE", value);
		}
		public void Set_DCOFFSET_DELAY(double value)
		{
			SetStandardVariableValueCast("DCOFFSET_DELAY", value);
		}
		public void Set_DCOFFSET_WAIT(double value)
		{
			SetStandardVariableValueCast("DCOFFSET_WAIT", value);
		}
		public void Set_DCOFFSET_ATTEMPTS(double value)
		{
			SetStandardVariableValueCast("DCOFFSET_ATTEMPTS", value);
		}
		public void Set_MIN_RMP(double value)
		{
			SetStandardVariableValueCast("MIN_RMP", value);
		}
		public void Set_IMPALEMENT_STEPS_I(double value)
		{
			SetStandardVariableValueCast("IMPALEMENT_STEPS_I", value);
		}
		public void Set_IMPALEMENT_STEPS_U(double value)
		{
			SetStandardVariableValueCast("IMPALEMENT_STEPS_U", value);
		}
		public void Set_IMPALEMENT_STEPS(double value)
		{
			SetStandardVariableValueCast("IMPALEMENT_STEPS", value);
		}
		public void Set_IMPALEMENT_STEP(double value)
		{
			SetStandardVariableValueCast("IMPALEMENT_STEP", value);
		}
		public void Set_IMPALEMENT_WAIT(double value)
		{
			SetStandardVariableValueCast("IMPALEMENT_WAIT", value);
		}

		public void Set_MIN_INITIAL_LEAKCURRENT(double value)
		{
			SetStandardVariableValueCast("MIN_INITIAL_LEAKCURRENT", value);
		}
		public void Set_MAX_INITIAL_LEAKCURRENT(double value)
		{
			SetStandardVariableValueCast("MAX_INITIAL_LEAKCURRENT", value);
		}
		public void Set_MIN_LEAKCURRENT(double value)
		{
			SetStandardVariableValueCast("MIN_LEAKCURRENT", value);
		}
		public void Set_MAX_LEAKCURRENT(double value)
		{
			SetStandardVariableValueCast("MAX_LEAKCURRENT", value);
		}
		public void Set_LEAKCURRENT_WAIT(double value)
		{
			SetStandardVariableValueCast("LEAKCURRENT_WAIT", value);
		}
		public void Set_LEAKCURRENT_ATTEMPTS(double value)
		{
			SetStandardVariableValueCast("LEAKCURRENT_ATTEMPTS", value);
		}
		public void Set_AMPLIFIER_GAIN_P(double value)
		{
			SetStandardVariableValueCast("AMPLIFIER_GAIN_P", value);
		}
		public void Set_AMPLIFIER_GAIN_I(double value)
		{
			SetStandardVariableValueCast("AMPLIFIER_GAIN_I", value);
		}
		/// <summary>
		/// Unlike SetSampleRate, this stores the raw value without asking the control;
		/// GetSampleRate adjusts it only later, when it is read.
		/// </summary>
		public void Set_SAMPLERATE(double value)
		{
			SetStandardVariableValueCast("SAMPLERATE", value);
		}
		/// <summary>
		/// Unlike SetControlSampleRate, this applies no clamping and does not notify the control.
		/// </summary>
		public void Set_CONTROL_SAMPLERATE(double value)
		{
			SetStandardVariableValueCast("CONTROL_SAMPLERATE", value);
		}
		#endregion
		#region Methods - Sample Rates
		/// <summary>
		/// Returns 0 when there is no SAMPLERATE variable; otherwise it parses the stored string,
		/// which throws on non-numeric text, and passes the result through the control's
		/// allowed-rate check.
		/// </summary>
		public int GetSampleRate()
		{
			DialogVariable variable = StandardVariables.Find(x => x.name == "SAMPLERATE");
			if (variable == null)
			{
				return 0;
			}
			int allowedSampleRate = ScriptControl.GetAllowedSampleRate(int.Parse(variable.value));
			return allowedSampleRate;
		}
		/// <summary>
		/// Returns the stored value as it stands, with no hardware adjustment; returns 0 when the
		/// variable is missing.
		/// </summary>
		public int GetControlSampleRate()
		{
			DialogVariable variable = StandardVariables.Find(x => x.name == "CONTROL_SAMPLERATE");
			if (variable == null)
			{
				return 0;
			}
			return int.Parse(variable.value);
		}
		#endregion
		#region Methods - Settings
		/// <summary>
		/// Rows are added in list order and read back by the same index, and column 1 holds the
		/// value; changes apply only when the dialog returns OK.
		/// </summary>
		public void ShowStandardDialog()
		{
			VariableDialog dialog = new VariableDialog();
			foreach (DialogVariable var in StandardVariables)
			{
				dialog.gvVariables.Rows.Add(
											var.name,
											var.value,
											var.description
											);
			}
			if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				int index = 0;
				foreach (DialogVariable var in StandardVariables)
				{
					string newValue = (string)dialog.gvVariables.Rows[index].Cells[1].Value;
					StandardVariables[index].value = newValue;
					// int.Parse throws on a non-integer entry, and any rows already processed by
					// then stay applied.
					RSEngine.SetVariable(StandardVariables[index].name, int.Parse(newValue));
					index++;
				}
				// The control is told about the change only after every row has been written back.
				ScriptControl.SetStandardVariables();
			}
		}
		//
		public void PrintStandardVariables()
		{
			foreach (DialogVariable var in StandardVariables)
			{
				// Logs one name: value line per standard variable, in list order.
				Logger.LogLine(Roboocyte2.enLogSource.Script, var.name + ": " + var.value.ToString());
			}
		}
		//
		public void SetDialogVariable(string name, int value)
		{
			// The int overload passes an empty description.
			ScriptControl.SetDialogVariable(name, value, "");
		}
		public void SetDialogVariable(string name, string value, string description)
		{
			ScriptControl.SetDialogVariable(name, value, description);
		}
		public void ShowDialog()
		{
			ScriptControl.ShowDialog();
		}
		#endregion
		#region Methods - ZCU Script Commands
		public void EnableRuntimeChecks(bool enable)
		{
			ScriptControl.EnableRuntimeChecks(enable);
		}
		public void MoveToWell(int wellIndex)
		{
			ScriptControl.MoveToWell(wellIndex);
		}
		public void MoveToHomePos()
		{
			ScriptControl.MoveToHomePos();
		}
		public void MoveToChangePlatePos()
		{
			ScriptControl.MoveToChangePlatePos();
		}
		public void MoveToParkPos()
		{
			ScriptControl.MoveToParkPos();
		}
		public void MoveToCoarsePos()
		{
			ScriptControl.MoveToCoarsePos();
		}
		public void ZMoveHome()
		{
			ScriptControl.ZMoveHome();
		}
		public void ZMoveToLiquid()
		{
			ScriptControl.ZMoveToLiquid();
		}
		public void ZMoveToOocyte()
		{
			ScriptControl.ZMoveToOocyte();
		}
		/// <summary>
		/// A step of zero or less does nothing, and steps above 100 are capped: 250 moves 100, 0
		/// does not move.
		/// </summary>
		public void ZMoveStepDown(int stepSize)  // Set step size, direction: down
		{
			if (stepSize > 0)
			{
				if (stepSize > 100)
				{
					stepSize = 100;
				}
				ScriptControl.ZMoveStepDown(stepSize);
			}
		}
		/// <summary>
		/// Without an argument, the step size is 20.
		/// </summary>
		public void ZMoveStepDown()
		{
			ScriptControl.ZMoveStepDown(20);
		}
		/// <summary>
		/// Applies the same limits as ZMoveStepDown: steps at or below zero are ignored and steps
		/// above 100 become 100.
		/// </summary>
		public void ZMoveStepUp(int stepSize)    // Set step size, direction: up
		{
			if (stepSize > 0)
			{
				if (stepSize > 100)
				{
					stepSize = 100;
				}
				ScriptControl.ZMoveStepUp(stepSize);
			}
		}
		public void ZMoveStepUp()
		{
			ScriptControl.ZMoveStepUp(20);
		}
		public void ReferenceXY()
		{
			ScriptControl.ReferenceXY();
		}
		public void ReferenceZ()
		{
			ScriptControl.ReferenceZ();
		}
        public void SetAxisLight(bool on)
        {
            ScriptControl.SetAxisLight(on);
        }
        public bool GetAxisLight()
        {
			return ScriptControl.GetAxisLight();
        }
        public void SetHoldingCurrent(int value)
		{
			ScriptControl.SetHoldingCurrent(value);
		}
		public void SetHoldingVoltage(int value)
		{
			ScriptControl.SetHoldingVoltage(value);
		}
		public void SetCurrentClamp()
		{
			ScriptControl.SetCurrentClamp();
		}
		public void SetVoltageClamp()
		{
			ScriptControl.SetVoltageClamp();
		}
		public void SetAmplifierCoefficients(int proportionalCoefficient, int integralCoefficient)
		{
			ScriptControl.SetAmplifierCoefficients(proportionalCoefficient, integralCoefficient);
		}
		public void SetAmplifierAutoCrossTalkCompensation(bool on)
		{
			ScriptControl.SetAmplifierAutoCrossTalkCompensation(on);
		}
		public void SetAmplifierCrossTalkCompensationOffset(int cx)
		{
			ScriptControl.SetAmplifierCrossTalkCompensationOffset(cx);
		}
		public void SetCurrentSourceRelais(bool on)
		{
			ScriptControl.SetCurrentSourceRelais(on);
		}
		public void SetBlueLED(bool on)
		{
			ScriptControl.SetBlueLED(on);
		}
		public bool GetBlueLED()
		{
			return ScriptControl.GetBlueLED();
		}
		public void SetBlueLEDToggleSlow(bool on)
		{
			ScriptControl.SetBlueLEDToggleSlow(on);
		}
		public void SetRedLED(bool on)
		{
			ScriptControl.SetRedLED(on);
		}
		public bool GetRedLED(bool on)
		{
			return ScriptControl.GetRedLED();
		}
		public void SetRedLEDToggleSlow(bool on)
		{
			ScriptControl.SetRedLEDToggleSlow(on);
		}
		/// <summary>
		/// Seconds are multiplied by 1,000,000 and the MilliSec variant multiplies by 1,000, so
		/// both reach the control in the same unit: 2 s and 2000 ms both give 2,000,000.
		/// </summary>
		public void SetBaselineROI(long left, long right)
		{
			long roiLeft = left * 1000000;
			long roiRight = right * 1000000;
			ScriptControl.SetBaselineROI(roiLeft, roiRight);

		}
		public void SetBaselineROIMilliSec(long left, long right)
		{
			long roiLeft = left * 1000;
			long roiRight = right * 1000;
			ScriptControl.SetBaselineROI(roiLeft, roiRight);
		}
		/// <summary>
		/// Drift cursors use the same seconds-to-unit scaling as SetBaselineROI.
		/// </summary>
		public void SetDriftCorrectionROI(long left, long right)
		{
			long roiLeft = left * 1000000;
			long roiRight = right * 1000000;
			ScriptControl.SetDriftCursors(roiLeft, roiRight);
		}
		public void SetDriftCorrectionROIMilliSec(long left, long right)
		{
			long roiLeft = left * 1000;
			long roiRight = right * 1000;
			ScriptControl.SetDriftCursors(roiLeft, roiRight);
		}
		/// <summary>
		/// Analysis ROI bounds use the same seconds and millisecond scaling as the baseline ROI.
		/// </summary>
		public void SetAnalysisROI(long left, long right)
		{
			long roiLeft = left * 1000000;
			long roiRight = right * 1000000;
			ScriptControl.SetAnalysisROI(roiLeft, roiRight);
		}
		public void SetAnalysisROIMilliSec(long left, long right)
		{
			long roiLeft = left * 1000;
			long roiRight = right * 1000;
			ScriptControl.SetAnalysisROI(roiLeft, roiRight);
		}
		/// <summary>
		/// This uses int arithmetic, not long as the ROI setters above do, so a left or right above
		/// 2147 seconds goes past the int range; returns the id that the control assigns to the new
		/// ROI.
		/// </summary>
		public int AddROI(int left, int right)
		{
			int roiLeft = left * 1000000;
			int roiRight = right * 1000000;
			return ScriptControl.AddAdditionalAnalysisROI(roiLeft, roiRight);
		}
		public int AddROIMilliSec(int left, int right)
		{
			int roiLeft = left * 1000;
			int roiRight = right * 1000;
			return ScriptControl.AddAdditionalAnalysisROI(roiLeft, roiRight);
		}
		/// <summary>
		/// The id selects which additional ROI to change, with the same scaling as AddROI.
		/// </summary>
		public void SetROI(int id, int left, int right)
		{
			int roiLeft = left * 1000000;
			int roiRight = right * 1000000;
			ScriptControl.SetAdditionalAnalysisROI(id, roiLeft, roiRight);
		}
		public void SetROIMilliSec(int id, int left, int right)
		{
			int roiLeft = left * 1000;
			int roiRight = right * 1000;
			ScriptControl.SetAdditionalAnalysisROI(id, roiLeft, roiRight);
		}
		public void RemoveROI()
		{
			ScriptControl.RemoveAdditionalAnalysisROI();
		}
		public void OpenValve(int valve)
		{
            // Applies the same valve shift as TransmitCompoundValve before the valve reaches the
            // control.
            ScriptControl.OpenValve(valve - RoboPropDll.LiquidHandlingInfos.VALVE_OFF_BY_ONE);
		}
		public void CloseAllValves()
		{
			ScriptControl.CloseAllValves();
		}
		//
		public void WastePumpOn(short speed)
		{
            // Both pumps go through the same PumpOn, PumpOff and IsPumpOn calls and are told apart
            // only by the pump index constant.
            ScriptControl.PumpOn(RoboCtl.ControlR2.WASTE_PUMP_INDEX, speed);
		}
		public void WastePumpOff()
		{
            ScriptControl.PumpOff(RoboCtl.ControlR2.WASTE_PUMP_INDEX);
		}
        public bool IsWastePumpOn()
        {
            return ScriptControl.IsPumpOn(RoboCtl.ControlR2.WASTE_PUMP_INDEX);
        }
        //
        public void ValvePumpOn(short speed)
        {
            // Uses the valve pump index, with the same short speed parameter as the waste pump.
            ScriptControl.PumpOn(RoboCtl.ControlR2.VALVE_PUMP_INDEX, speed);
        }
        public void ValvePumpOff()
        {
            ScriptControl.PumpOff(RoboCtl.ControlR2.VALVE_PUMP_INDEX);
        }
        public bool IsValvePumpOn()
        {
            return ScriptControl.IsPumpOn(RoboCtl.ControlR2.VALVE_PUMP_INDEX);
        }
		/// <summary>
		/// Returns whatever verdict the control's check produces, and the script decides what to do
		/// with it.
		/// </summary>
		public bool ResistanceCheck_I(int minValue, int maxValue)
		{
			return ScriptControl.ResistanceCheck_I(minValue, maxValue);
		}
		public bool ResistanceCheck_U(int minValue, int maxValue)
		{
			return ScriptControl.ResistanceCheck_U(minValue, maxValue);
		}
		/// <summary>
		/// Forwards to the control's _U variant of the DC offset correction.
		/// </summary>
		public bool DCOffsetCorrection(int difference, int delay, int wait, int numLoops)
		{
			return ScriptControl.DCOffsetCorrection_U(difference, delay, wait, numLoops);
		}
		public bool Impale(int minRMP, int numStepsMax, int stepSize, int wait)
		{
			return ScriptControl.Impale(minRMP, numStepsMax, stepSize, wait);
		}
		public bool Impalement(int minRMP, int numSteps_I, int numSteps_U, int stepSize, int wait)
		{
			return ScriptControl.Impalement(minRMP, numSteps_I, numSteps_U, stepSize, wait);
		}
		public bool InitialLeakCurrentCheck(int minValue, int maxValue)
		{
			return ScriptControl.InitialLeakCurrentCheck(minValue, maxValue);
		}
		public bool LeakCurrentCheck(int minValue, int maxValue, int numLoops, int wait)
		{
			return ScriptControl.LeakCurrentCheck(minValue, maxValue, numLoops, wait);
		}
		/// <summary>
		/// Shifts the valve, and the pump speed comes from ScriptConfig.WashPumpSpeedRoboflow
		/// rather than from the script.
		/// </summary>
		public void WashCycleAll(int startTime, int wash_time, int valve)
        {
            ScriptControl.WashCycleAll(startTime, wash_time, valve - RoboPropDll.LiquidHandlingInfos.VALVE_OFF_BY_ONE, ScriptControl.ScriptConfig.WashPumpSpeedRoboflow);
        }
        public void WashCycleNotRecorded(int startTime, int wash_time, int valve)
        {
            ScriptControl.WashCycleNotRecorded(startTime, wash_time, valve - RoboPropDll.LiquidHandlingInfos.VALVE_OFF_BY_ONE, ScriptControl.ScriptConfig.WashPumpSpeedRoboflow);
        }
        /// <summary>
        /// The Gilson port is passed on unshifted and uses WashPumpSpeedGilson.
        /// </summary>
        public void WashCycleGilsonPortAll(int startTime, int wash_time, int port)
        {
            ScriptControl.WashCycleGilsonPortAll(startTime, wash_time, port, ScriptControl.ScriptConfig.WashPumpSpeedGilson);
        }
        public void WashCycleGilsonPortNotRecorded(int startTime, int wash_time, int port)
        {
            ScriptControl.WashCycleGilsonPortNotRecorded(startTime, wash_time, port, ScriptControl.ScriptConfig.WashPumpSpeedGilson);
        }
        /// <summary>
        /// The rack variants shift both slot and tube by the valve constant, unlike the port
        /// variants.
        /// </summary>
        public void WashCycleGilsonRackAll(int startTime, int wash_time, int slot, int tube)
        {
            ScriptControl.WashCycleGilsonRackAll(startTime, wash_time, slot - RoboPropDll.LiquidHandlingInfos.VALVE_OFF_BY_ONE, tube - RoboPropDll.LiquidHandlingInfos.VALVE_OFF_BY_ONE, ScriptControl.ScriptConfig.WashPumpSpeedGilson);
        }
        public void WashCycleGilsonRackNotRecorded(int startTime, int wash_time, int slot, int tube)
        {
            ScriptControl.WashCycleGilsonRackNotRecorded(startTime, wash_time, slot - RoboPropDll.LiquidHandlingInfos.VALVE_OFF_BY_ONE, tube - RoboPropDll.LiquidHandlingInfos.VALVE_OFF_BY_ONE, ScriptControl.ScriptConfig.WashPumpSpeedGilson);
        }
        #endregion
    }
}
