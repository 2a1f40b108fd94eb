/*
 * Builds an ordered list of real-time commands (waits, holding voltages, valve switches and
 * start/stop markers) and reads recording information back from it. The Add methods append entries
 * in call order, and every query walks the list in that same order. The queries give the total
 * wait time, the longest wait time inside one start/stop interval, the number of recordings, the
 * kind of the n-th recording and whether starts and stops pair up. The public fields carry
 * recording and IV-curve identifiers alongside the table; the constructor and Clear set them to -1
 * or to their defaults.
 */
using System.Collections.Generic;
using System.Diagnostics;
using RoboPropDll;

namespace RoboCtl
{
    public class RtTable
    {
        /// <summary>
        /// Commands in insertion order; the queries below walk it front to back, so the order of
        /// entries carries meaning.
        /// </summary>
        public List<RTTableEntry> RTEntryTable;
        public int FirstRecordingID;
        public int WellRecordingID;
        public int WellID;
        public int RelevantVoltage;
        public enRecordingMode RecMode;
        public enRecordingTag RecTag;
        public bool IsIVCurve;
        public int IVCurveID;
        public int IVRecordingIndex;
        public string IVProtocolName;
        public int IVIndex;
        public int FirstLeakRecordingID;
        public LeakSubtractionInfo LeakSubtractionInfo;

        public RtTable(bool isIVCurve)
        {
            RTEntryTable = new List<RTTableEntry>();
            // RelevantVoltage starts at int.MinValue and the ID and index fields start at -1;
            // Clear restores these same values.
            RelevantVoltage = int.MinValue;
            RecMode = enRecordingMode.Standard;
            RecTag = enRecordingTag.Standard;
            IsIVCurve = isIVCurve;
            IVCurveID = -1;
            FirstRecordingID = -1;
            WellRecordingID = -1;
            FirstLeakRecordingID = -1;
            IVIndex = -1;
        }

        public void Clear()
        {
            // Resets the same fields as the constructor, except that IsIVCurve becomes false
            // instead of taking an argument; WellID, IVRecordingIndex, IVProtocolName and
            // LeakSubtractionInfo keep their values.
            RTEntryTable.Clear();
            RelevantVoltage = int.MinValue;
            RecMode = enRecordingMode.Standard;
            RecTag = enRecordingTag.Standard;
            IsIVCurve = false;
            IVCurveID = -1;
            FirstRecordingID = -1;
            WellRecordingID = -1;
            FirstLeakRecordingID = -1;
            IVIndex = -1;
        }

        public string GetLogString()
        {
            // Each entry is written as its type, a tab and its raw stored value, preceded by CR
            // LF, so a non-empty result begins with a line break and an empty table gives an empty
            // string; voltages therefore appear in microvolts.
            string s = "";
            foreach (RTTableEntry entry in RTEntryTable)
            {
                s += "\r\n";
                s += entry.ToString();
            }
            return s;
        }

        public void AddWait(long wait)
        {
            // The wait is stored unchanged, in milliseconds.
            RTTableEntry entry = new RTTableEntry();
            entry.commandType = RTCommandType.Wait;
            entry.SetWaitValueInmS(wait);
            RTEntryTable.Add(entry);
        }

        public void AddVoltage(int value)
        {
            RTTableEntry entry = new RTTableEntry();
            entry.commandType = RTCommandType.Voltage;
            // The millivolt value is multiplied by 1000 and stored as microvolts, so -60 becomes
            // -60000 in the entry.
            entry.SetVoltageValueInmV(value);
            RTEntryTable.Add(entry);
        }

        public void AddValve(int valve)
        {
            RTTableEntry entry = new RTTableEntry();
            entry.commandType = RTCommandType.Valve;
            entry.SetValveValue(valve);
            RTEntryTable.Add(entry);
        }

        public void AddStart()
        {
            // Start and Stop entries get no value set, so their stored value stays 0.
            RTTableEntry entry = new RTTableEntry();
            entry.commandType = RTCommandType.Start;
            RTEntryTable.Add(entry);
        }

        public void AddStop()
        {
            RTTableEntry entry = new RTTableEntry();
            entry.commandType = RTCommandType.Stop;
            RTEntryTable.Add(entry);
        }

        /// <summary>
        /// the sum of wait commands durations
        /// </summary>
        public long Duration
        {
            get
            {
                // Adds up every Wait in the table, whether or not it lies inside a start/stop
                // pair; Wait 100, Start, Wait 200, Stop gives 300.
                long duration = 0;
                foreach (RTTableEntry entry in RTEntryTable)
                {
                    if (entry.commandType == RTCommandType.Wait)
                    {
                        duration += entry.GetWaitValueInmS();
                    }
                }
                return duration;
            }
        }

        /// <summary>
        /// the largest sum of wait commands durations inside a
        /// Start-Stop (or StartLeak* - StopLeak*) tuple.
        /// </summary>
        public long MaxRecordingDuration
        {
            get
            {
                // duration collects the waits since the last start of any kind and is compared
                // with the maximum only at a stop of any kind. For Start, Wait 200, Wait 50, Stop,
                // Start, Wait 400, StopLeakSub the result is 400. Waits before the first start are
                // dropped by that start's reset, and an empty table gives 0.
                long duration = 0;
                long maxDuration = 0;
                foreach (RTTableEntry entry in RTEntryTable)
                {
                    if (entry.commandType == RTCommandType.Start ||
                        entry.commandType == RTCommandType.StartLeakSub ||
                        entry.commandType == RTCommandType.StartLeakMain)
                    {
                        duration = 0;
                    }
                    else if (entry.commandType == RTCommandType.Wait)
                    {
                        duration += entry.GetWaitValueInmS();
                    }
                    else if (entry.commandType == RTCommandType.Stop ||
                        entry.commandType == RTCommandType.StopLeakSub ||
                        entry.commandType == RTCommandType.StopLeakMain)
                    {
                        if (duration > maxDuration)
                        {
                            maxDuration = duration;
                        }
                    }
                }
                return maxDuration;
            }
        }
        public int GetNumRecordings()
        {
            // Counts starts of all three kinds; stop entries are not examined.
            int count = 0;
            foreach (RTTableEntry entry in RTEntryTable)
            {
                if (entry.commandType == RTCommandType.Start ||
                    entry.commandType == RTCommandType.StartLeakSub ||
                    entry.commandType == RTCommandType.StartLeakMain)
                {
                    count++;
                }
            }
            return count;
        }

        public enRecordingType GetRecordingTypeFromStartStopCount(int count)
        {
            // count is a zero-based index over starts of all three kinds, in table order. For
            // StartLeakSub, Start, StartLeakMain, count 1 returns Signal and count 2 returns
            // LeakRecording; a negative or too large count returns Undefined.
            int tmp = 0;
            foreach (RTTableEntry entry in RTEntryTable)
            {
                if (entry.commandType == RTCommandType.Start)
                {
                    if (tmp == count)
                    {
                        return enRecordingType.Signal;
                    }
                    tmp++;
                }
                else if (entry.commandType == RTCommandType.StartLeakSub)
                {
                    if (tmp == count)
                    {
                        return enRecordingType.LeakSubtractionOnly;
                    }
                    tmp++;
                }
                else if (entry.commandType == RTCommandType.StartLeakMain)
                {
                    if (tmp == count)
                    {
                        return enRecordingType.LeakRecording;
                    }
                    tmp++;
                }
            }
            return enRecordingType.Undefined;
        }

        public bool CheckStartPresent()
        {
            // Only a plain Start counts here; a table holding only leak starts returns false.
            foreach (RTTableEntry entry in RTEntryTable)
            {
                if (entry.commandType == RTCommandType.Start)
                {
                    return true;
                }
            }
            return false;
        }

        public bool CheckStartStop()
        {
            // Each start kind has its own counter, checked only when a matching stop is met, and
            // that stop must bring it back to exactly 0. Start, Stop passes; Start, Start, Stop
            // leaves 1 and fails; a Stop with no Start gives -1 and fails. Because the counters
            // are separate, Start, StartLeakSub, Stop, StopLeakSub passes.
            int startCount = 0;
            int leaksubCount = 0;
            int leakmainCount = 0;

            foreach (RTTableEntry entry in RTEntryTable)
            {
                if (entry.commandType == RTCommandType.Start)
                {
                    startCount++;
                }
                else if (entry.commandType == RTCommandType.Stop)
                {
                    startCount--;
                    if (startCount == 0)
                    {
                        continue;
                    }
                    else
                    {
                        return false;
                    }
                }

                else if (entry.commandType == RTCommandType.StartLeakSub)
                {
                    leaksubCount++;
                }
                else if (entry.commandType == RTCommandType.StopLeakSub)
                {
                    leaksubCount--;
                    if (leaksubCount == 0)
                    {
                        continue;
                    }
                    else
                    {
                        return false;
                    }
                }

                else if (entry.commandType == RTCommandType.StartLeakMain)
                {
                    leakmainCount++;
                    continue;
                }
                else if (entry.commandType == RTCommandType.StopLeakMain)
                {
                    leakmainCount--;
                    if (leakmainCount != 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The Conditional attribute drops calls to this method from builds that do not define
        /// DEBUG; the method tallies the same three counters as CheckStartStop.
        /// </summary>
        [Conditional("DEBUG")]
        public void AssertValid()
        {
            int startCount = 0;
            int leaksubCount = 0;
            int leakmainCount = 0;

            foreach (RTTableEntry entry in RTEntryTable)
            {
                if (entry.commandType == RTCommandType.Start)
                {

                    startCount++;
                }
                else if (entry.commandType == RTCommandType.Stop)
                {
                    startCount--;
                }

                else if (entry.commandType == RTCommandType.StartLeakSub)
                {
                    leaksubCount++;
                }
                else if (entry.commandType == RTCommandType.StopLeakSub)
                {
                    leaksubCount--;
                }

                else if (entry.commandType == RTCommandType.StartLeakMain)
                {
                    leakmainCount++;
                }
                else if (entry.commandType == RTCommandType.StopLeakMain)
                {
                    leakmainCount--;
                }
            }
        }
    }

}
