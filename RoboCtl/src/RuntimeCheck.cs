/*
 * Tracks the state the controller believes the rig is in (current well, Z position in liquid or
 * oocyte, the three recording flags, clamp mode, open valve and two pump flags) and checks
 * statements against it. Set methods only record state, and Assure methods compare that state and
 * either throw RuntimeException or raise EvtRuntimeCheck with Warning severity. The throwing
 * checks act only while Enabled is true. The clamp and pump warnings fire regardless of Enabled.
 * Several checks chain: AssureRecordingOn and AssureRTRecordingOn call AssureInOocyte, which calls
 * AssureWellKnown, so the well must be set before recording can be confirmed.
 */
using System;

namespace RoboCtl
{
    public class RuntimeCheck
    {
        #region Event declaration
        public class RuntimeCheckEventArgs : EventArgs
        {
            public EnSeverity Severity { get; private set; }
            public string Message { get; private set; }
            public RuntimeCheckEventArgs(string msg, EnSeverity sev) { Message = msg; Severity = sev; }
        };
        public delegate void RuntimeCheckEventHandler(RuntimeCheckEventArgs e);
        public event RuntimeCheckEventHandler EvtRuntimeCheck;
        #endregion

        /// <summary>
        /// Stored in currentOpenValve when no valve is open, both by Reset and by CloseAllValves.
        /// </summary>
        private const int ALL_VALVES_CLOSED = -1;
        /// <summary>
        /// -1 means no well is known; AssureWellKnown tests exactly -1, so SetWellKnown(-1) marks
        /// the position unknown again.
        /// </summary>
        private int CurrentWell;
        private bool RecordingOn;
        private bool LTRecordingOn;
        private bool RTRecordingOn;
        private bool IsInLiquid;
		private bool IsInOocyte;
		private int currentOpenValve;
		/// <summary>
		/// One flag per pump, indexed 0 and 1; any other index throws IndexOutOfRangeException in
		/// SetPump, GetPump and AssurePumpOff.
		/// </summary>
		private bool[] pumpOn;
		private bool isCurrentClamp;

        public RuntimeCheck()
        {
            Reset();
        }

        public void Reset()
        {
            CurrentWell = -1;
            RecordingOn = false;
            LTRecordingOn = false;
            RTRecordingOn = false;
            IsInLiquid = false;
            IsInOocyte = false;
            // Checking starts switched off, so after construction or Reset no check throws until
            // the caller sets Enabled to true again.
            Enabled = false;
			currentOpenValve = ALL_VALVES_CLOSED;
			// A fresh array replaces the old one, so both pumps read as off.
			pumpOn = new bool[2];
			isCurrentClamp = false;
        }
		#region Properties
        public bool Enabled
        {
            get;
            set;
        }
        #endregion

		#region Events
        /// <summary>
        /// Throws only while Enabled, with the message prefixed by "Error: "; when disabled the
        /// call does nothing.
        /// </summary>
        public void GenerateError(string msg)
        {
            if (Enabled)
            {
                throw new RuntimeException("Error: " + msg);
            }
        }

        public void GenerateWarning(string msg)
        {
            // With no subscriber the warning is dropped silently; unlike the throwing checks, this
            // ignores Enabled.
            if (EvtRuntimeCheck != null)
            {
                EvtRuntimeCheck(new RuntimeCheckEventArgs(msg, EnSeverity.Warning));
            }
        }

        public void NotAllowed(string code)
        {
            if (Enabled)
            {
                throw new RuntimeException("Statement not allowed: " + code);
            }
        }

        public void AssureValueInLimits(int val, int lower, int upper)
        {
            if (Enabled)
            {
                // Both bounds are inclusive: with lower 0 and upper 10, val 10 passes and val 11
                // throws "Value not in range: value: 11, lower: 0, upper: 10".
                if ((val < lower) || (val > upper))
                {
                    string msg = String.Format("Value not in range: value: {0}, lower: {1}, upper: {2}", val, lower, upper);
                    throw new RuntimeException(msg);
                }
            }
        }

        public void AssureValueInLimits(int val, int lower, int upper, string varName)
        {
            if (Enabled)
            {
                if ((val < lower) || (val > upper))
                {
                    string msg = String.Format("Value {0} not in range: value: {1}, lower: {2}, upper: {3}", varName, val, lower, upper);
                    throw new RuntimeException(msg);
                }
            }
        }
        #endregion

		#region Object/stage
		public void SetWellKnown(int wellIndex)
		{
            CurrentWell = wellIndex;
		}

        public void AssureWellKnown()
        {
            if (Enabled && (CurrentWell == -1))
            {
                throw new RuntimeException("Carrier position is not set to a well");
            }
        }

		// in liquid
        public void SetInLiquid(bool inLiquid)
        {
            IsInLiquid = inLiquid;
        }

        public void AssureInLiquid()
        {
            // The well check runs first, so an unknown well is reported before the liquid state is
            // looked at.
            AssureWellKnown();
            if (Enabled && !IsInLiquid)
            {
                throw new RuntimeException("Z axis is not in liquid");
            }
        }

        // inside oocyte
        public void SetInOocyte(bool inOocyte)
        {
            IsInOocyte = inOocyte;
        }

        /// <summary>
        /// Not being in the oocyte only raises a warning, but an unknown well still throws through
        /// AssureWellKnown.
        /// </summary>
        public void AssureInOocyte()
        {
            AssureWellKnown();
            if (Enabled && !IsInOocyte)
            {
                if (EvtRuntimeCheck != null)
                {
                    EvtRuntimeCheck(new RuntimeCheckEventArgs("Z axis is not in oocyte", EnSeverity.Warning));
                }
            }
        }
        #endregion

		#region Recording
		// recording on/off
		public void SetRecordingOn()
		{
			RecordingOn = true;
		}

		public void SetRecordingOff()
		{
			RecordingOn = false;
		}

		// LT recording on/off
		public void SetLTRecordingOn()
		{
			LTRecordingOn = true;
		}

		public void SetLTRecordingOff()
		{
			LTRecordingOn = false;
		}
	
		// RT recording on/off
		public void SetRTRecordingOn()
		{
			RTRecordingOn = true;
		}

		public void SetRTRecordingOff()
		{
			RTRecordingOn = false;
		}

		public void AssureRecordingOn()
		{
            // Before the flag is checked, an unknown well throws and a Z position outside the
            // oocyte raises a warning.
            AssureInOocyte();
			if (Enabled && !RecordingOn)
			{
				throw new RuntimeException("Recording must have been started");
			}
		}

		/// <summary>
		/// The off checks test only their flag and make no position checks.
		/// </summary>
		public void AssureRecordingOff()
		{
			if (Enabled && RecordingOn)
			{
				throw new RuntimeException("Recording must NOT have been started");
			}
		}

		/// <summary>
		/// Unlike the RT and plain recording checks, this does not call AssureInOocyte, so LT
		/// recording is accepted at any Z position.
		/// </summary>
		public void AssureLTRecordingOn()
		{
			if (Enabled && !LTRecordingOn)
			{
				throw new RuntimeException("LT recording must have been started");
			}
		}

		public void AssureLTRecordingOff()
		{
			if (Enabled && LTRecordingOn)
			{
				throw new RuntimeException("LT recording must NOT have been started");
			}
		}

		public void AssureRTRecordingOn()
		{
            AssureInOocyte();
			if (Enabled && !RTRecordingOn)
			{
				throw new RuntimeException("RT recording must have been started");
			}
		}

		public void AssureRTRecordingOff()
		{
			if (Enabled && RTRecordingOn)
			{
				throw new RuntimeException("RT recording is already started");
			}
        }

        /// <summary>
        /// Ignores Enabled and never throws; a wrong mode only raises a warning when someone
        /// subscribes.
        /// </summary>
        public void AssureInCurrentClamp()
        {
            if (!isCurrentClamp)
            {
                if (EvtRuntimeCheck != null)
                {
                    EvtRuntimeCheck(new RuntimeCheckEventArgs("Clamp mode is not Current Clamp", EnSeverity.Warning));
                }
            }
        }
        public void AssureInVoltageClamp()
        {
            if (isCurrentClamp)
            {
                if (EvtRuntimeCheck != null)
                {
                    EvtRuntimeCheck(new RuntimeCheckEventArgs("Clamp mode is not Voltage Clamp", EnSeverity.Warning));
                }
            }
        }
		#endregion

		#region Perfusion
        // Make sure the pump is off, otherwise it is not possible to change 
        // the valves because of the internal memory of the Pump controller pipette DAC
        public void AssurePumpOff(int index)
        {
            // Like the clamp checks, this ignores Enabled and only warns.
            if (pumpOn[index])
            {
                if (EvtRuntimeCheck != null)
                {
                    EvtRuntimeCheck(new RuntimeCheckEventArgs("Pump " + index.ToString() + " is not off", EnSeverity.Warning));
                }
            }
        }
        /// <summary>
        /// True selects current clamp and false voltage clamp, the two modes tested by
        /// AssureInCurrentClamp and AssureInVoltageClamp.
        /// </summary>
        public void SetCurrentClamp(bool p)
        {
            isCurrentClamp = p;
        }
        public void SetValveOpen(int valve)
        {
            currentOpenValve = valve;
        }
        public void CloseAllValves()
        {
            currentOpenValve = ALL_VALVES_CLOSED;
        }
        public void SetPump(int index, bool p)
        {
            pumpOn[index] = p;
        }
        public bool GetPump(int index)
        {
            return pumpOn[index];
        }
        #endregion
    }
}
