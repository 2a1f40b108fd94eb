namespace RoboPropDll
{
	/// <summary>
	/// Kind of recording. The parts of the program use different names for the same kinds; these
	/// share a value so that the filters on one name also catch the others.
	/// </summary>
	public enum enRecordingType
	{
		Undefined = 0,
		recNone = Undefined,
		/// <summary>A script recording (timed).</summary>
		Normal,
		RecTypeTime = Normal,
		RecTypeTrigger,
		/// <summary>Data of a recording started by the controller.</summary>
		automatic,
		RecTypeContinuously = automatic,
		/// <summary>Signal sweep of a voltage-step protocol.</summary>
		Signal,
		IVProtocol = Signal,
		RecTypeVoltageClampProtocol = Signal,
		RecTypeVoltageJumpProtocol,
		/// <summary>Scaled leak pulses used only for subtraction (the analyzer skips them).</summary>
		LeakSubtractionOnly,
		LeakSub = LeakSubtractionOnly,
		NormalizedLeak = LeakSubtractionOnly,
		ReferenceLeak = LeakSubtractionOnly,
		/// <summary>Main sweep of a protocol with leak subtraction.</summary>
		LeakRecording,
		LeakMain = LeakRecording,
		/// <summary>Continuous streaming for the long-term display.</summary>
		LongTerm,
		recContinous = LongTerm,
		Mem,
		Episodic,
		AmpParam,
		RECTYPE_AMP_TEST_RT
	}

	/// <summary>
	/// How a recording runs. Continuous/Continous and IV are the manual dialog's recordings and
	/// share a value; RT is a script's real-time table.
	/// </summary>
	public enum enRecordingMode
	{
		Standard = 0,
		RT,
		AMP_MODE_RT_VALUE = RT,
		Continuous,
		Continous = Continuous,
		IV = Continuous,
		Manual,
		recManual = Manual,
		OnLine,
		VoltageClamp,
		AMP_MODE_RT_OFF
	}

	/// <summary>Tag of a recording; scripts set 0..4 (unknown, reference compound, compound, reference voltage, voltage).</summary>
	public enum enRecordingTag
	{
		Not = 0,
		W_RECORDING_DATA_TYPE_NONE = Not,
		RefCompound = 1,
		Compound = 2,
		RefVoltage = 3,
		Voltage = 4,
		Standard,
		Realtime,
		W_RECORDING_DATA_TYPE_RT = Realtime,
		Current,
		Normal,
		Initial,
		Data,
		recTest
	}

	public enum enLeakType { Standard, Alternating, Perfect }
}
