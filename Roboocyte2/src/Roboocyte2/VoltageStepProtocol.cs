/*
 * Describes a voltage-step protocol that YAXLib serializes to XML. It holds an ordered list of
 * voltage steps, a repeat count, leak subtraction settings, controller coefficients, the sample
 * rate and regions of interest. Each step tracks whether both its voltage and its wait have been
 * set, and ValidCount counts those steps. Members marked to warn when missing may be absent from
 * files; the manager fills them in after loading.
 */
using System;
using System.Collections.Generic;
using YAXLib;
using RoboScript;
using RoboPropDll;
using System.Diagnostics;

namespace Roboocyte2
{
    public class VoltageStepProtocol
    {
        /// <summary>
        /// Excluded from serialization; the manager uses it to filter protocol files by extension.
        /// </summary>
        [YAXDontSerialize]
        public static string FileExtension = "r2sf"; //Roboocyte2 Steps Filer

        [YAXErrorIfMissedAttribute(YAXExceptionTypes.Warning)]
        public string ProductVersion { get; set; }
        public int FileVersion { get; private set; }
        public string ProtocolName { get; set; }
        public DateTime Date { get; set; }

        [YAXSerializeAs("VoltageSteps")]
        [YAXCollection(YAXCollectionSerializationTypes.Recursive,
                EachElementName = "VoltageStepInfoItem",
                SerializeSizeInAttribute = true)]
        public List<VoltageStep> VoltageSteps { get; set; }

        public class VoltageStep
        {
            public VoltageStep()
            {
                //Setting them to int.MaxValue is done to detect unitialized values => Valid
                voltage = int.MaxValue;
                wait = int.MaxValue;
                increment = 0;
                relevantVoltage = false;
                Valid = false;
            }

            private int voltage;

            public int Voltage
            {
                get { return voltage; }
                set { voltage = value; CheckValid(); }
            }

            private int wait;

            public int Wait
            {
                get { return wait; }
                set { wait = value; CheckValid(); }
            }

            private int increment;

            public int Increment
            {
                get { return increment; }
                set { increment = value; CheckValid(); }
            }

            private bool relevantVoltage;

            public bool RelevantVoltage
            {
                get { return relevantVoltage; }
                set { relevantVoltage = value; }
            }

            public bool Valid { get; private set; }

            /// <summary>
            /// The Voltage, Wait and Increment setters call this. Valid becomes true only when
            /// neither voltage nor wait equals int.MaxValue, so assigning int.MaxValue again turns
            /// it off. Increment never changes the result, and setting RelevantVoltage does not run
            /// the check.
            /// </summary>
            private void CheckValid()
            {
                if (voltage != int.MaxValue && wait != int.MaxValue)
                {
                    Valid = true;
                }
                else
                {
                    Valid = false;
                }
            }
        }

        /// <summary>
        /// Number of sweeps the manager builds; each repeat offsets every step by its Increment
        /// times the repeat index.
        /// </summary>
        public int Repeat { get; set; }

        public LeakSubtractionInfo LeakSubtraction { get; set; }

        public int PCoefficient { get; set; }
        public int ICoefficient { get; set; }
        public int SampleRate { get; set; }
        
        public VoltageStepProtocol()
        {
            // A new protocol starts with no steps, one repeat, file version 1, one ROI with zero
            // bounds and an empty baseline ROI.
            VoltageSteps = new List<VoltageStep>();
            LeakSubtraction = new LeakSubtractionInfo();
            FileVersion = 1;
            Repeat = 1;

            ROIs = new List<ROI>();
            ROI firstROI = new ROI();
            ROIs.Add(firstROI);

            BaselineROI = new ROI();
        }

        public class ROI
        {
            public int Left { get; set; }
            public int Right { get; set; }
        }

        [YAXCollection(YAXCollectionSerializationTypes.Recursive,
                        EachElementName = "ROI",
                        SerializeSizeInAttribute = true)]
        public List<ROI> ROIs { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Warning)]
        public ROI BaselineROI { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Warning)]
        public int WaitTimeBetweenSweeps { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Warning)]
        public int PotentialForWaitTime { get; set; }

        //Helpful functions
        [YAXDontSerialize]
        public int ValidCount
        {
            // Counts steps whose Valid flag is set; steps never given both a voltage and a wait
            // are left out.
            get
            {
                int count = 0;
                foreach (VoltageStep vs in VoltageSteps)
                {
                    if (vs.Valid) ++count;
                }
                return count;
            }
        }

        [Conditional("DEBUG")]
        public void AssertValid()
        {
        }
    }
}
