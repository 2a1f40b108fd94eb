namespace RoboScript
{
	using System.Collections.Generic;
	using Nini.Config;
	using ScriptEngine;
	using RoboGUI;
	using Robo2FileIO;
	using Robo2Analyzer;
	using RoboTools;


	#region StandardDialogVariableHandler
	/// <summary>
	/// this class provides a handler for variables defined wihin RoboScript.ini.
	/// Those variables are necessary for RoboScript.
	/// </summary>
	public class StandardDialogVariableHandler : System.Collections.IEnumerable
	{
		private Dictionary<string,DialogVariable> StandardDialogVariables;
		private IniConfigSource cfgRoboScript;
		private BranelorScript scriptEngine;
		/// <summary>
		///The constructor of the StandardDialogvariableHandler takes the reference of the  RoboScript.ini and the scriptEnigne as parametres.
		/// </summary>
		public StandardDialogVariableHandler(IniConfigSource iniCfgRoboScript, BranelorScript engine)
		{
			cfgRoboScript = iniCfgRoboScript;
			scriptEngine = engine;
			StandardDialogVariables = new Dictionary<string,DialogVariable>();
			InitVariables();
		}
		public DialogVariable this[string name]
		{
			// Throws KeyNotFoundException for a name not registered in InitVariables.
			get{ return StandardDialogVariables[name];}
			// Unlike InitVariable, the setter replaces an existing entry or adds a new one and
			// never touches the ini file.
			set{ StandardDialogVariables[name]=value;}
		}
		public System.Collections.IEnumerator GetEnumerator()
		{
			// Yields the variables in dictionary order, which is not guaranteed to match the
			// registration order.
			foreach (DialogVariable v in StandardDialogVariables.Values)
			{
				yield return v;
			}
		}
		/// <summary>
		/// SetDefault stores the given value in the RoboScript.ini configuration.
		/// </summary>
		public void SetDefault(string name, int value)
		{
			// Writes only to the ini configuration; the DialogVariable already loaded keeps its
			// value, and nothing reaches disk until SaveDefaults.
			cfgRoboScript.Configs["StandardVariables"].Set(name, value);
		}
		/// <summary>
		/// SaveDefaults saves the RoboScript.ini.
		/// </summary>
		public void SaveDefaults()
		{
			cfgRoboScript.Save();
		}
		/// <summary>
		/// InitVariable is thefunction which reads the key from RoboScript.ini and loads the variable into the StandardDialogVariables.
		/// it also hands over a string which contains the description of the key.
		/// </summary>
		private void InitVariable(string name, int defaultValue, string description)
		{
			// The default applies only when the key is absent from the StandardVariables section;
			// a value changed with SetDefault is picked up here only by a new handler.
			int value = cfgRoboScript.Configs["StandardVariables"].GetInt(name, defaultValue);
			DialogVariable v = new DialogVariable(name, description, value);
			// Add throws on a duplicate name, so each name may be registered only once in
			// InitVariables.
			StandardDialogVariables.Add(name, v);
		}
		/// <summary>
		/// this function initiates all of the variables which it reads from the RoboScritp.ini and puts into the dictonary of StandardDialogVariables.
		/// </summary>
		private void InitVariables()
		{
			InitVariable("MIN_RESISTANCE_I", 100, "minimum TEVC probe resistance of the I electrode");
			InitVariable("MAX_RESISTANCE_I", 1000, "maximum TEVC probe resistance");
			InitVariable("MIN_RESISTANCE_U", 100, "minimum TEVC probe resistance of the U electrode");
			InitVariable("MAX_RESISTANCE_U", 1000, "maximum TEVC probe resistance");
			InitVariable("DCOFFSET_RANGE", 3, "max deviation of DC offset from 0 [mV]");
			InitVariable("DCOFFSET_DELAY", 20, "delay before DC offset measurement [sec]");
			InitVariable("DCOFFSET_WAIT", 10, "wait after each check [sec]");
			InitVariable("DCOFFSET_ATTEMPTS", 3, "number of attempts to try DC offset check");
			InitVariable("MIN_RMP", -15, "minimum membrane potential [mV]");
		    InitVariable("IMPALEMENT_STEPS_I", 6, "number of z axis steps to move down during impalement of the I electrode");
			InitVariable("IMPALEMENT_STEPS_U", 2, "number of z axis steps to move down during impalement of the U electrode");
			InitVariable("IMPALEMENT_STEPS", 8, "maximum number of z axis steps to move down during impalement");
			InitVariable("IMPALEMENT_STEP", 50, "step size of impalement step [µm]");
			InitVariable("IMPALEMENT_WAIT", 2, "wait after each z axis step [sec]");
			InitVariable("MIN_INITIAL_LEAKCURRENT", -10000, "minimum leak current for initial check (oocyte OK?) [nA]");
			InitVariable("MAX_INITIAL_LEAKCURRENT", 200, "maximum leak current for initial check (oocyte OK?) [nA]");
			InitVariable("MIN_LEAKCURRENT", -1000, "minimum leak current for second check [nA]");
			InitVariable("MAX_LEAKCURRENT", 100, "maximum leak current for second check [nA]");
			InitVariable("LEAKCURRENT_WAIT", 10, "wait after each check [sec]");
			InitVariable("LEAKCURRENT_ATTEMPTS", 3, "number of attempts to try leak current check");
			InitVariable("AMPLIFIER_GAIN_P", 1000, "proportional coefficient");
			InitVariable("AMPLIFIER_GAIN_I", 100, "integral coefficient");
			InitVariable("SAMPLERATE", 1000, "recording sample rate");
			InitVariable("CONTROL_SAMPLERATE", 10, "control recording sample rate");
		}
	}
	#endregion
	#region AdditionalROIValue
	/// <summary>
	/// The AdditionalROIValue is a generic class which holds one value per additional ROI whereas its type is defined in the paranthesis.
	/// </summary>
	public class AdditionalROIValue<T>
	{
		private T[] CurrentAdditionalValue;
		private RoiAnalyzer Analyzer;
		private RoboCtl.RuntimeCheck RuntimeCheck;
		/// <summary>
		/// In the constructor of the AdditionalRoiValue class we hand over the Analyzer object and the runtime check.
		/// </summary>
		public AdditionalROIValue(RoiAnalyzer analyzer, RoboCtl.RuntimeCheck runtimeCheck)
		{
			// Fixed capacity of nine slots, regardless of how many additional ROIs the analyzer
			// reports.
			CurrentAdditionalValue = new T[9];
			this.Analyzer = analyzer;
			this.RuntimeCheck = runtimeCheck;
		}
		public T this [int index]
		{
			get
			{
				// Only reads are checked against the analyzer's count of additional ROIs; whether
				// that upper bound is inclusive depends on AssureValueInLimits.
				RuntimeCheck.AssureValueInLimits(index, 0, Analyzer.GetNumberOfAdditionalAnalysisROIs(), "ROI index");
				return CurrentAdditionalValue[index];
			}
			set
			{
				// Writes skip the limit check, so any index from 0 to 8 is stored even beyond the
				// current ROI count, and 9 or more throws IndexOutOfRangeException.
				CurrentAdditionalValue[index] = value;
			}
		}
	}
	#endregion
}
