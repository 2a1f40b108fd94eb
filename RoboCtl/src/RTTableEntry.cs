namespace RoboCtl
{
    /// <summary>
    /// Order of members sets their numeric values, so inserting members shifts everything after
    /// them.
    /// </summary>
    public enum RTCommandType
    {
        /// <summary>
        /// regular start / end commandos used to extract the recording intervals.
        /// these commands dont have to be executed by firmware.
        /// </summary>
        Start, 
        Stop, 

        ///<summary>
        ///special start / end commando used for flowless recordings.
        ///executed by firmware (normally after valve and sleep commands, but 
        ///this is not a requirement) to start a leak series recording.
        ///</summary>
        StartLeakMain, StopLeakMain, 

        ///<summary>
        ///special start / end commando used for flow recordings.
        ///executed by firmware  (normally after valve and sleep commands, but
        ///this is not a requirement) to start a leak subtraction series recording.
        ///</summary>
        StartLeakSub, StopLeakSub, 

        ///<summary>
        ///sleep command with duration.
        ///</summary>
        Wait, 

        ///<summary>
        ///change holding voltage command with target voltage.
        ///</summary>
        Voltage,

        ///<summary>
        /// not yet supported
        ///</summary>
        Current,

        ///<summary>
        ///switch valve on/off command with valve number (0-16 where 0 means all are closed)
        ///</summary>
        Valve, 

        /// <summary>clamp mode and holding value of the script's RT tables; the amplifiers skip them.</summary>
        ClampMode, HoldingValue,
    }

    /// <summary>
    /// One table command. A single long value holds a duration in ms, a voltage in µV or a valve
    /// number, depending on commandType.
    /// </summary>
    public class RTTableEntry
    {
        public RTCommandType commandType;
        private long value;

        public override string ToString()
        {
            return commandType.ToString() + "\t" + value.ToString();
        }

        public RTTableEntry Copy()
        {
            RTTableEntry rte = new RTTableEntry();
            rte.commandType = commandType;
            rte.value = value;
            return rte;
        }

        #region Accessors

        public int GetVoltageValueInmV()
        {
            // Integer division truncates toward zero. For example, -70500 µV gives -70 mV.
            return (int)(value / 1000);
        }
        public int GetVoltageValueInmicroV()
        {
            return (int)value;
        }

        public void SetVoltageValueInmV(int v)
        {
            // The multiply is done in int before widening to long, so mV values beyond about ±2.1
            // million overflow.
            value = v * 1000;
        }

        public void SetVoltageValueInmicroV(int v)
        {
            value = v;
        }

        public long GetWaitValueInmS()
        {
            return value;
        }

        public void SetWaitValueInmS(long v)
        {
            value = v;
        }

        public void SetValveValue(int v)
        {
            value = v;
        }
        public int GetValveValue()
        {
            // Cast to int drops the high bits if a wait value was stored in this entry instead.
            return (int)value;
        }
        #endregion
    }
}
