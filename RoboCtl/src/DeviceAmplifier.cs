/*
 * Provides the common base for amplifier devices. It creates a DataSource from the amplifier
 * properties, subscribes to the DataSource's events and re-raises them as its own events. Concrete
 * subclasses supply every hardware, LED, gain, offset and emulation operation through abstract
 * members. Each raise helper checks for subscribers first, so an event with no handlers attached
 * at that moment is simply skipped.
 */
using System;
using System.Collections.Generic;

using RoboPropDll;

namespace RoboCtl {
	internal abstract class DeviceAmplifier {
		protected PropAmplifier PropAmplifier { get; set; }

		internal int SimDataMode { get; set; }
		internal bool ClamAmpSimulation { get; set; }
		internal int ClamAmpSimNoise { get; set; }
		internal int DefaultPGain { get; set; }
		internal int DefaultIGain { get; set; }
		internal int CXOptimum { get; set; }
		internal int CXGain { get; set; }

		/// <summary>
		/// Created and subscribed in the constructor and reachable only from this class and its
		/// subclasses.
		/// </summary>
		protected DataSource dataSource;
		protected long segmentDuration;
		/// <summary>
		/// Starts false; whether a subclass's IsVoltageClamp reads this field is left to that
		/// subclass.
		/// </summary>
		protected bool isVoltageClamp;
		protected DeviceUSB usb;

		public DeviceAmplifier(PropAmplifier pAmp, DeviceUSB usb, long segmentDuration) {
			PropAmplifier = pAmp;
			this.dataSource = new DataSource(pAmp);

			// Data events reach subscribers through OnDataSourceEvtData with the DataSource's own
			// sender. The recording handlers below replace the sender with this amplifier.
			this.dataSource.EvtData += OnDataSourceEvtData;

			this.dataSource.EvtRtRecordingStarted += dataSource_EvtRtRecordingStarted;
			this.dataSource.EvtRtRecordingFinished += dataSource_EvtRtRecordingFinished;

			// Queue completion is not forwarded directly; it goes through the abstract
			// HandleDispatchQueueFinished so each subclass chooses what to do with it.
			this.dataSource.EvtDispatchQueueFinished += new EventHandler<DispatchQueueFinishedEventArgs>(dataSource_EvtDispatchQueueFinished);

			this.segmentDuration = segmentDuration;
			this.ClamAmpSimulation = false;
			this.ClamAmpSimNoise = 0;
			this.DefaultPGain = 1000;
			this.DefaultIGain = 100;
			this.CXOptimum = 0;
			this.CXGain = 0;
			this.isVoltageClamp = false;
			this.usb = usb;
		}

		/// <summary>
		/// Subclasses that want listeners to hear about completion must call
		/// OnEvtDispatchQueueFinishedAmp themselves from their HandleDispatchQueueFinished.
		/// </summary>
		void dataSource_EvtDispatchQueueFinished(object sender, DispatchQueueFinishedEventArgs e) {
			HandleDispatchQueueFinished(e);
		}

		/// <summary>
		/// Passes the DataSource's event arguments through unchanged; only the sender becomes this
		/// amplifier.
		/// </summary>
		void dataSource_EvtRtRecordingStarted(object sender, AmpRecordingEventArgs e) {
			if (EvtRtRecordingStarted != null) {
				EvtRtRecordingStarted(this, e);
			}
		}
		void dataSource_EvtRtRecordingFinished(object sender, AmpRecordingEventArgs e) {
			if (EvtRtRecordingFinished != null) {
				EvtRtRecordingFinished(this, e);
			}
		}

		/// <summary>
		/// Called for every dispatch-queue completion that the DataSource reports.
		/// </summary>
		internal abstract void HandleDispatchQueueFinished(DispatchQueueFinishedEventArgs e);

		internal abstract List<int> GetListOfAvailableSampleRates();

		internal abstract void StartLongTerm();
		internal abstract void StopLongTerm();

		internal abstract void StartIVProtocol();
		internal abstract void StartRecording(enRecordingType recType);

		internal abstract void StopRecording();
		internal abstract void StopRecordingFromMainThread();

		internal abstract void StartRtRecording(RtTable rtTab);
		internal abstract void CancelRtRecording();

		internal abstract int GetResistanceC();
		internal abstract int GetResistanceV();
		internal abstract void SetCurrentClamp();
		internal abstract void SetVoltageClamp(); 
		internal abstract bool IsVoltageClamp();
		internal abstract void SetHoldingCurrent(int val);
		internal abstract void SetHoldingVoltage(int val);
		/// <summary>
		/// Returns both gain coefficients in a single call through out parameters.
		/// SetAmplifierCoefficients takes the same pair in the same order.
		/// </summary>
		internal abstract void GetAmplifierCoefficients(out int PCoeff, out int ICoeff);
		internal abstract void SetAmplifierCoefficients(int PCoeff, int ICoeff);
		internal abstract void SetCrossTalkCompensationOffset(int cx);
		internal abstract int GetCrossTalkCompensationOffset();
		internal abstract void SetCurrentSourceRelais(bool on);
		internal abstract void SetAmplifierAutoCrossTalkCompensation(bool on);
		internal abstract void SetIlluminationLED(bool on);
		internal abstract void SetCapacitanceGenerator(bool on);
		internal abstract void SetBlueLED(bool on);
		internal abstract void SetBlueLEDToggleSlow(bool on);
		internal abstract void SetRedLED(bool on);
		internal abstract void SetRedLEDToggleSlow(bool on);
		internal abstract int GetSerialNumber();
		internal abstract bool GetSupplyVoltages();
		internal abstract bool GetCurrentSourceRelais();
		internal abstract bool GetBitStream();

		internal abstract bool GetAmplifierAutoCrossTalkCompensation(); 
		internal abstract bool GetIlluminationLED();
		internal abstract bool GetCapacitanceGenerator();
		internal abstract bool GetCapacitanceGeneratorVoltage(); 
		internal abstract bool GetResistanceGeneratorCurrent(); 
		internal abstract bool GetResistanceGeneratorVoltage(); 
		internal abstract bool GetBlueLED();
		internal abstract bool GetRedLED();
		internal abstract bool GetBlueLEDToggleSlow();
		internal abstract bool GetRedLEDToggleSlow();
		internal abstract bool GetBlueLEDToggleFast();
		internal abstract bool GetRedLEDToggleFast();

		// GET VALUES OF ONE-TIME CONFIGURABLE HARDWARE PARAMETERS
		internal abstract int GetVoltageSetPoint();
		internal abstract int GetCurrentSetPoint();

		internal abstract int GetGainP();
		internal abstract int GetGainI();


		// APIs only available after GUI compatibility in firmware (Dec 2012)
		internal abstract void StartDCOffsetCalculation();
		internal abstract void StopDCOffsetCalculation();
		internal abstract void ClearDCOffset();
		internal abstract int GetDCOffset_UC(); 
		internal abstract int GetDCOffset_UV();


		// EMU
		internal abstract void Emu_SetCellPotential(int emuCellPotential);
		internal abstract void Emu_SetNoise(int noise);
		internal abstract void Emu_SetDefaultNoise();

		// SR
		internal abstract int GetHwSampleRate();

		// init all various nessessary params at connect
		internal abstract void InitAtConnect(UInt16 cxOffset);


		//ROBO Events
		public event DataEventHandler EvtData;
		public event AmpRecordingEventHandler EvtRtRecordingStarted;
		public event AmpRecordingEventHandler EvtRtRecordingFinished;
		public event RtTableEventHandler EvtRtTableFinished;
		public event EventHandler<AmpErrorEventArgs> EvtAmpError;
		public event EventHandler<DispatchQueueFinishedEventArgs> EvtDispatchQueueFinishedAmp;

		/// <summary>
		/// The action value is copied into the event arguments as is; its meaning is left to
		/// whoever handles EvtAmpError.
		/// </summary>
		protected void OnAmpError(string msg, int action) {
			if (EvtAmpError != null) {
				this.EvtAmpError(this, new AmpErrorEventArgs { Msg = msg, action = action });
			}
		}
		/// <summary>
		/// Constructs RtTableEventArgs only when at least one handler is attached, so with no
		/// listeners nothing is allocated.
		/// </summary>
		protected void OnEvtRtTableFinished(enRecordingMode recMode, bool canceled, int recordingsStarted) {
			if (EvtRtTableFinished != null) {
				this.EvtRtTableFinished(this, new RtTableEventArgs(recMode, canceled, recordingsStarted));
			}
		}
		/// <summary>
		/// Attached to the DataSource in the constructor. It forwards the original sender and raw
		/// arguments, so handlers see the DataSource rather than this amplifier as the source.
		/// </summary>
		protected void OnDataSourceEvtData(object sender, RawDataEventArgs rawArgs) {
			if (this.EvtData != null) {
				this.EvtData(sender, rawArgs);
			}
		}

		/// <summary>
		/// Raises the event with this amplifier as sender and the same arguments the DataSource
		/// supplied.
		/// </summary>
		protected void OnEvtDispatchQueueFinishedAmp(DispatchQueueFinishedEventArgs e) {
			if (EvtDispatchQueueFinishedAmp != null) {
				this.EvtDispatchQueueFinishedAmp(this, e);
			}
		}
	}
}
