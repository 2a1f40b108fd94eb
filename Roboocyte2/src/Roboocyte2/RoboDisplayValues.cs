/*
 * Keeps the values shown on the device display and pushes each one to ControlR2 when it is set.
 * These are the well name, resistances, offsets, membrane potential, clamp mode, holding value,
 * and measured voltage and current. Each value sits in a small holder: setting Value raises its
 * valid flag, SetInvalid clears it, and ToString yields "N/A" while invalid, so the text sent
 * matches that flag. Every property setter stores first, then sends text only while the device
 * reports itself connected, and swallows CUsbExceptionNet. The constructor builds all holders
 * before calling SetAllInvalid, which resets them and the device display.
 */
using System;
using RoboCtl;

namespace Roboocyte2
{
    public class RoboDisplayValues
    {
        /// <summary>
        /// Tolerance for the invalid-reading check in VoltageValue and CurrentValue. -214000 lies
        /// 748.36 from -214748.3648 and is marked invalid, while -213000 lies 1748.36 away and
        /// stays valid.
        /// </summary>
        const double Epsilon = 1000;

        /// <summary>
        /// Must not be null. The constructor already calls into it through SetAllInvalid, and the
        /// setters catch only CUsbExceptionNet, so a NullReferenceException would escape.
        /// </summary>
        private ControlR2 controlR2;

        /// <summary>
        /// Value returns the stored number whether or not it is valid; only ToString looks at the
        /// flag. A new holder starts invalid with value 0.
        /// </summary>
        public class RoboDisplayIntValue
        {
            bool valid;
            int val;

            public int Value
            {
                get
                {
                    return val;
                }
                set
                {
                    val = value;
                    valid = true;
                }
            }

            public RoboDisplayIntValue()
            {
                this.valid = false;
            }

            public void SetInvalid()
            {
                this.valid = false;
            }

            public override string ToString()
            {
                // Besides the flag, exactly -214748 prints "N/A" even while valid, whereas -214747
                // prints as a number.
                if (!valid || (Value == -214748))
                {
                    return "N/A";
                } 
                else
                {
                    return Value.ToString();
                }
            }
        }

        public class RoboDisplayDoubleValue
        {
            bool valid;
            double val;

            public double Value
            {
                get
                {
                    return val;
                }
                set
                {
                    val = value;
                    valid = true;
                }
            }

            public RoboDisplayDoubleValue()
            {
                this.valid = false;
            }

            public void SetInvalid()
            {
                this.valid = false;
            }

            public override string ToString()
            {
                if (!valid)
                {
                    return "N/A";
                }
                else
                {
                    // "f1" rounds to one decimal in the current culture; for example, -65.27
                    // becomes "-65.3".
                    return Value.ToString("f1");
                }
            }
        }

        public class RoboDisplayStringValue
        {
            bool valid;
            string val;

            public string Value
            {
                get
                {
                    return val;
                }
                set
                {
                    val = value;
                    valid = true;
                }
            }

            public RoboDisplayStringValue()
            {
                this.valid = false;
            }

            public void SetInvalid()
            {
                this.valid = false;
            }

            public override string ToString()
            {
                if (!valid)
                {
                    return "N/A";
                }
                else
                {
                    // Setting Value to null still marks it valid, so ToString then returns null
                    // rather than "N/A".
                    return Value;
                }
            }
        }

        /// <summary>
        /// These are the backing holders for the properties below. Their getters return the raw
        /// Value even while the holder is invalid.
        /// </summary>
        RoboDisplayStringValue wellName;
        RoboDisplayIntValue resistanceU;
        RoboDisplayIntValue resistanceI;
        RoboDisplayDoubleValue voltageOffsetU;
        RoboDisplayDoubleValue voltageOffsetI;
        RoboDisplayDoubleValue membranePotential;

        RoboDisplayStringValue holdingMode;
        RoboDisplayIntValue holdingValue;
        RoboDisplayDoubleValue voltageValue;
        RoboDisplayDoubleValue currentValue;

        /// <summary>
        /// Every setter below works the same way. Storing marks the value valid, and the text is
        /// sent only if IsDeviceConnected returns true. A CUsbExceptionNet is swallowed after the
        /// value is already stored; other exceptions pass to the caller.
        /// </summary>
        public string WellName
        {
            get
            {
                return this.wellName.Value;
            }
            set
            {
                wellName.Value = value;

                try {
                    if (controlR2.IsDeviceConnected()) {
                        controlR2.SetRoboDisplayActualWell(WellName);
                    }
                }
                catch(Branelor.Usb.CUsbExceptionNet ex)
                {
            
                }
            }
        }

        public double MembranePotential
        {
            get
            {
                return this.membranePotential.Value;
            }
            set
            {
                membranePotential.Value = value;

                try {
                    if (controlR2.IsDeviceConnected()) {
                        // Sends the holder's one-decimal text; for example, -65.27 goes out as
                        // "-65.3".
                        controlR2.SetRoboDisplayMembranePotential(membranePotential.ToString());
                    }
                }
                catch(Branelor.Usb.CUsbExceptionNet ex)
                {
            
                }
            }
        }

        public double VoltageOffsetU
        {
            get
            {
                return this.voltageOffsetU.Value;
            }
            set
            {
                voltageOffsetU.Value = value;

                try {
                    if (controlR2.IsDeviceConnected()) {
                        controlR2.SetRoboDisplayVoltageOffsetU(voltageOffsetU.ToString());
                    }
                }
                catch(Branelor.Usb.CUsbExceptionNet ex)
                {
            
                }
            }
        }

        public double VoltageOffsetI
        {
            get
            {
                return this.voltageOffsetI.Value;
            }
            set
            {
                voltageOffsetI.Value = value;

                try {
                    if (controlR2.IsDeviceConnected()) {
                        controlR2.SetRoboDisplayVoltageOffsetI(voltageOffsetI.ToString());
                    }
                }
                catch(Branelor.Usb.CUsbExceptionNet ex)
                {
            
                }
            }
        }

        public int ResistanceU
        {
            get
            {
                return this.resistanceU.Value;
            }
            set
            {
                resistanceU.Value = value;

                try {
                    if (controlR2.IsDeviceConnected()) {
                        // Sends the number as plain text, except that -214748 is sent as "N/A".
                        controlR2.SetRoboDisplayResistanceU(resistanceU.ToString());
                    }
                }
                catch(Branelor.Usb.CUsbExceptionNet ex)
                {
            
                }
            }
        }

        public int ResistanceI
        {
            get
            {
                return this.resistanceI.Value;
            }
            set
            {
                resistanceI.Value = value;

                try {
                    if (controlR2.IsDeviceConnected()) {
                        controlR2.SetRoboDisplayResistanceI(resistanceI.ToString());
                    }
                }
                catch(Branelor.Usb.CUsbExceptionNet ex)
                {
            
                }
            }
        }

        /// <summary>
        /// Clears only the local voltage and current flags and sends nothing to the device. The
        /// display therefore keeps its last readings until those values are set again or
        /// SetAllInvalid runs.
        /// </summary>
        public void SetMeasurementValuesInvalid()
        {
            currentValue.SetInvalid();
            voltageValue.SetInvalid();
        }

        public string HoldingMode
        {
            get
            {
                return this.holdingMode.Value;
            }
            set
            {
                holdingMode.Value = value;

                try {
                    if (controlR2.IsDeviceConnected()) {
                        // Only the exact strings "C" and "V" change the clamp shown. Any other
                        // mode is stored and marked valid but not sent.
                        if (HoldingMode == "C") {
                            controlR2.SetRoboDisplayCurrentClamp();
                        } else if (HoldingMode == "V") {
                            controlR2.SetRoboDisplayVoltageClamp();
                        }
                    }
                }
                catch(Branelor.Usb.CUsbExceptionNet ex)
                {
            
                }

            }
        }

        public int HoldingValue
        {
            get
            {
                return this.holdingValue.Value;
            }
            set
            {
                holdingValue.Value = value;

                try {
                    if (controlR2.IsDeviceConnected()) {
                        controlR2.SetRoboDisplayHoldingValue(holdingValue.ToString());
                    }
                }
                catch(Branelor.Usb.CUsbExceptionNet ex)
            {
            
                }


            }
        }

        public double VoltageValue
        {
            get
            {
                return this.voltageValue.Value;
            }
            set
            {
                // The value is stored and marked valid first, then cleared again when it lies
                // within Epsilon of -214748.3648. The device then gets "N/A", while the getter
                // still returns the raw number.
                voltageValue.Value = value;

                if (Math.Abs(value - -214748.3648) < Epsilon)
                {
                    voltageValue.SetInvalid();
                }

                try {
                    if (controlR2.IsDeviceConnected()) {
                        controlR2.SetRoboDisplayActualVoltage(voltageValue.ToString());
                    }
                }
                catch(Branelor.Usb.CUsbExceptionNet ex)
                {
            
                }
            }
        }

        public double CurrentValue
        {
            get
            {
                return this.currentValue.Value;
            }
            set
            {
                currentValue.Value = value;

                // Same check as VoltageValue; for example, -214748.0 is stored but sent as "N/A".
                if (Math.Abs(value - -214748.3648) < Epsilon)
                {
                    currentValue.SetInvalid();
                }

                try {
                    if (controlR2.IsDeviceConnected()) {
                        controlR2.SetRoboDisplayActualCurrent(currentValue.ToString());
                    }
                }
                catch(Branelor.Usb.CUsbExceptionNet ex)
                {
                    
                }
            }
        }

        /// <summary>
        /// All holders must exist before SetAllInvalid runs, since it touches each field and calls
        /// the HoldingMode setter.
        /// </summary>
        public RoboDisplayValues(ControlR2 control)
        {
            this.controlR2 = control;

            this.wellName = new RoboDisplayStringValue();
            this.resistanceU = new RoboDisplayIntValue();
            this.resistanceI = new RoboDisplayIntValue();
            this.voltageOffsetI = new RoboDisplayDoubleValue();
            this.voltageOffsetU = new RoboDisplayDoubleValue();
            this.membranePotential = new RoboDisplayDoubleValue();
            this.holdingMode = new RoboDisplayStringValue();
            this.holdingValue = new RoboDisplayIntValue();
            this.voltageValue = new RoboDisplayDoubleValue();
            this.currentValue = new RoboDisplayDoubleValue();

            this.SetAllInvalid();
        }

        public void SetAllInvalid()
        {
            this.wellName.SetInvalid();
            this.resistanceU.SetInvalid();
            this.resistanceI.SetInvalid();
            this.voltageOffsetI.SetInvalid();
            this.voltageOffsetU.SetInvalid();
            this.membranePotential.SetInvalid();
            // Set through the property, not SetInvalid, so the mode ends valid as "C". If the
            // device is connected, the current-clamp command goes out before the device-wide reset
            // below.
            this.HoldingMode = "C";
            this.holdingValue.SetInvalid();
            this.voltageValue.SetInvalid();
            this.currentValue.SetInvalid();

            // The device-side reset is sent once, after every local holder has been reset.
            try {
                if (controlR2.IsDeviceConnected()) {
                    controlR2.SetRoboDisplayAllInvalid();
                }
            }
            catch(Branelor.Usb.CUsbExceptionNet ex)
            {
            
            }

        }
    }
}
