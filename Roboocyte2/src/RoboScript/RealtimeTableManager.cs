/*
 * Wraps one RtTable for script code. The Add methods, SetTableParams and the IV index accessors
 * write into it; enumeration and GetRtTable read it back; MakeLogString, Log and CheckConsistency
 * report on it. The Logger may be null, and every logging path skips writing in that case. When
 * LeakSubtractionInfo is enabled, ExpandLeakSubtraction turns the entries already in the table
 * into a scaled pulse and places LeakSweeps copies of it ahead of them, so it has to run after the
 * pulse has been built.
 */
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using RoboCtl;
using RoboPropDll;

namespace RoboScript
{
    public class RealtimeTableManager : IEnumerable
    {
        /// <summary>
        /// The wrapped table; every entry operation and parameter setter here acts on it.
        /// </summary>
        private RoboCtl.RtTable Table;
        /// <summary>
        /// Null when built by the single-argument constructor; Log and CheckConsistency check for
        /// that before writing.
        /// </summary>
        private RoboLogger Logger;
        /// <summary>
        /// Public and replaceable; its Enabled flag and LeakSweeps count decide what
        /// ExpandLeakSubtraction does.
        /// </summary>
        public LeakSubtractionInfo LeakSubtractionInfo;

        public RealtimeTableManager(bool withLeak)
        {
            this.Table = new RoboCtl.RtTable(true);
            this.Logger = null;
            this.LeakSubtractionInfo = new LeakSubtractionInfo();
            this.LeakSubtractionInfo.Enabled = withLeak;
        }

        public RealtimeTableManager(RoboLogger logger, bool withLeak)
        {
            this.Table = new RoboCtl.RtTable(true);
            this.Logger = logger;
            this.LeakSubtractionInfo = new LeakSubtractionInfo();
            this.LeakSubtractionInfo.Enabled = withLeak;
        }

        /// <summary>
        /// Builds a new manager with the same logger and leak flag, adds this table's entries in
        /// order, then swaps in a copy of the leak info. Only entries and leak info carry over;
        /// this method does not copy values set through SetTableParams, SetRelevantVoltage or
        /// SetIVRecordingIndex.
        /// </summary>
        public RealtimeTableManager GetTableCopy()
        {
            RealtimeTableManager tableManager = new RealtimeTableManager(this.Logger, this.LeakSubtractionInfo.Enabled);

            foreach (RTTableEntry entry in this.Table.RTEntryTable)
            {
                tableManager.Table.RTEntryTable.Add(entry);
            }

            // Replaces the fresh info the constructor made, which only had Enabled taken from this
            // one.
            tableManager.LeakSubtractionInfo = this.LeakSubtractionInfo.Copy();

            return tableManager;
        }

        public RoboCtl.RtTable GetRtTable()
        {
            return this.Table;
        }

        /// <summary>
        /// lsInfo goes onto the table itself, not into this manager's LeakSubtractionInfo.
        /// ExpandLeakSubtraction reads the manager's info, so the two can differ.
        /// </summary>
        public void SetTableParams(int firstRecID, int wellRecID, int wellID, enRecordingMode recMode, enRecordingTag recTag, int IVID, LeakSubtractionInfo lsInfo, int firstLeakRecID, string protocolName)
        {
            this.Table.FirstRecordingID = firstRecID;
            this.Table.WellRecordingID = wellRecID;
            this.Table.WellID = wellID;
            this.Table.RecMode = recMode;
            this.Table.RecTag = recTag;
            this.Table.IVCurveID = IVID;
            this.Table.IVProtocolName = protocolName;
            this.Table.LeakSubtractionInfo = lsInfo;
            this.Table.FirstLeakRecordingID = firstLeakRecID;
        }

        public void SetIVRecordingIndex(int index)
        {
            this.Table.IVRecordingIndex = index;
        }

        public int GetIVRecordingIndex()
        {
            return this.Table.IVRecordingIndex;
        }

        /// <summary>
        /// This is an explicit implementation, so foreach over the manager works but GetEnumerator
        /// needs a cast to IEnumerable. Entries are yielded from the table as the loop runs.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (RoboCtl.RTTableEntry entry in this.Table.RTEntryTable) yield return entry;
        }

        public void Clear()
        {
            this.Table.Clear();
        }

        public void RemoveEntryAt(int index)
        {
            this.Table.RTEntryTable.RemoveAt(index);
        }

        public void AddEntry(RoboCtl.RTTableEntry entry)
        {
            this.Table.RTEntryTable.Add(entry);
        }

        /// <summary>
        /// The text is built even without a logger; it is written at Trace severity only when one
        /// is set.
        /// </summary>
        public void Log()
        {
            string logString = this.MakeLogString();
            if (this.Logger != null)
            {
                this.Logger.LogLine(Roboocyte2.enLogSource.Script, logString, RoboCtl.EnSeverity.Trace);
            }
        }

        public string MakeLogString()
        {
            // The table text follows the start marker directly, while a CRLF is added before the
            // stop marker.
            string logString = "-- RT Table start --";
            logString += this.Table.GetLogString();
            logString += "\r\n";
            logString += "-- RT Table stop --";
            return logString;
        }

        /// <summary>
        /// The Add methods below only forward to RtTable; ExpandLeakSubtraction later builds its
        /// leak pulse from whatever they put there.
        /// </summary>
        public void AddWait(int wait)
        {
            this.Table.AddWait(wait);
        }

        public void AddVoltage(int value)
        {
            this.Table.AddVoltage(value);
        }

        public void AddStart()
        {
            this.Table.AddStart();
        }

        public void AddStop()
        {
            this.Table.AddStop();
        }

        internal void SetRelevantVoltage(int voltage)
        {
            this.Table.RelevantVoltage = voltage;
        }

        /// <summary>
        /// Does nothing unless leak subtraction is enabled and the table has entries. It walks the
        /// table once to build one leak pulse and inserts it at the front. It then inserts
        /// LeakSweeps - 1 more copies at the front, leaving the original entries after all pulses.
        /// Example with LeakSweeps 4 and entries Start, Voltage -80 mV, Wait, Voltage -20000 µV,
        /// Stop: the pulse is Start, Voltage -80 mV, Wait, Voltage -5000 µV, Stop. The table ends
        /// as four pulses followed by the original five entries, 25 in all.
        /// </summary>
        internal void ExpandLeakSubtraction()
        {
            if (this.LeakSubtractionInfo.Enabled && this.Table.RTEntryTable.Count > 0)
            {
                List<RoboCtl.RTTableEntry> pulseToExpand = new List<RoboCtl.RTTableEntry>();
                int index = 0;

                foreach (RoboCtl.RTTableEntry entry in this.Table.RTEntryTable)
                {
                    if (entry.commandType == RoboCtl.RTCommandType.Voltage)
                    {
                        // Only the first Voltage entry is copied at full size. index counts
                        // Voltage entries alone, so Start or Wait entries before it do not change
                        // which one that is.
                        if (index == 0)
                        {
                            entry.GetVoltageValueInmV();
                            RoboCtl.RTTableEntry startEntry = entry.Copy();
                            pulseToExpand.Add(startEntry);
                        }
                        else
                        {
                            RoboCtl.RTTableEntry dividedEntry = new RoboCtl.RTTableEntry();
                            dividedEntry.commandType = entry.commandType;
                            // Every later Voltage entry becomes a new entry holding its microvolt
                            // value divided by LeakSweeps; for example, -20000 / 4 gives -5000.
                            dividedEntry.SetVoltageValueInmicroV(entry.GetVoltageValueInmicroV() / this.LeakSubtractionInfo.LeakSweeps);
                            pulseToExpand.Add(dividedEntry);
                        }

                        index++;
                    }
                    else if (entry.commandType == RoboCtl.RTCommandType.Start)
                    {
                        // Start, Stop, ClampMode and HoldingValue are rebuilt as new entries with
                        // only the command type set, so other data on the original entry is not
                        // carried into the pulse.
                        RoboCtl.RTTableEntry startEntry = new RoboCtl.RTTableEntry();
                        startEntry.commandType = RoboCtl.RTCommandType.Start;
                        pulseToExpand.Add(startEntry);
                    }
                    else if (entry.commandType == RoboCtl.RTCommandType.Stop)
                    {
                        RoboCtl.RTTableEntry stopEntry = new RoboCtl.RTTableEntry();
                        stopEntry.commandType = RoboCtl.RTCommandType.Stop;
                        pulseToExpand.Add(stopEntry);
                    }
                    else if (entry.commandType == RoboCtl.RTCommandType.ClampMode)
                    {
                        RoboCtl.RTTableEntry tableEntry = new RoboCtl.RTTableEntry();
                        tableEntry.commandType = RoboCtl.RTCommandType.ClampMode;
                        pulseToExpand.Add(tableEntry);
                    }
                    else if (entry.commandType == RoboCtl.RTCommandType.HoldingValue)
                    {
                        RoboCtl.RTTableEntry tableEntry = new RoboCtl.RTTableEntry();
                        tableEntry.commandType = RoboCtl.RTCommandType.HoldingValue;
                        pulseToExpand.Add(tableEntry);
                    }
                    else if (entry.commandType == RoboCtl.RTCommandType.Wait || entry.commandType == RoboCtl.RTCommandType.Valve)
                    {
                        // Wait and Valve entries keep their data through Copy. Command types not
                        // listed here are left out of the pulse.
                        RoboCtl.RTTableEntry waitEntry = entry.Copy();
                        pulseToExpand.Add(waitEntry);
                    }
                    else
                    {
                        RoboCtl.RTCommandType commandType = entry.commandType;
                    }
                }

                // Each later InsertRange also goes to index 0, so this first pulse is pushed back
                // and the original entries stay last.
                this.Table.RTEntryTable.InsertRange(0, pulseToExpand);

                for (int i = 1; i < this.LeakSubtractionInfo.LeakSweeps; i++)
                {
                    List<RoboCtl.RTTableEntry> copiedPulse = new List<RoboCtl.RTTableEntry>();
                    foreach (RoboCtl.RTTableEntry entry in pulseToExpand)
                    {
                        // Each extra sweep gets its own Copy of every pulse entry instead of
                        // inserting the pulseToExpand objects again.
                        copiedPulse.Add(entry.Copy());
                    }

                    this.Table.RTEntryTable.InsertRange(0, copiedPulse);
                }
            }
        }

        /// <summary>
        /// Runs three checks in order: the table is non-empty, a start command is present, and
        /// start and stop commands match. It stops at the first failure, logging it at Error
        /// severity when a logger is set and returning false.
        /// </summary>
        public bool CheckConsistency()
        {
            if (this.Table.RTEntryTable.Count == 0)
            {
                string errorString = "Real time table is empty";
                if (this.Logger != null)
                {
                    this.Logger.LogLine(Roboocyte2.enLogSource.Script, errorString, RoboCtl.EnSeverity.Error);
                }
                return false;
            }

            if (!this.Table.CheckStartPresent())
            {
                string errorString = "No start command found";
                if (this.Logger != null)
                {
                    this.Logger.LogLine(Roboocyte2.enLogSource.Script, errorString, RoboCtl.EnSeverity.Error);
                }
                return false;
            }

            if (!this.Table.CheckStartStop())
            {
                string errorString = "Start / stop commands not matching";
                if (this.Logger != null)
                {
                    this.Logger.LogLine(Roboocyte2.enLogSource.Script, errorString, RoboCtl.EnSeverity.Error);
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Conditional("DEBUG") removes calls to this method, and to DebugDump below, from builds
        /// where DEBUG is not defined.
        /// </summary>
        [Conditional("DEBUG")]
        public void AssertValid()
        {
            foreach (RoboCtl.RTTableEntry entry in this.Table.RTEntryTable)
            {
                if (entry.commandType == RoboCtl.RTCommandType.Voltage)
                {
                    RoboCtl.RTCommandType commandType = entry.commandType;
                }
                else if (entry.commandType == RoboCtl.RTCommandType.Start)
                {
                    RoboCtl.RTCommandType commandType = entry.commandType;
                }
                else if (entry.commandType == RoboCtl.RTCommandType.Stop)
                {
                    RoboCtl.RTCommandType commandType = entry.commandType;
                }
                else
                {
                    RoboCtl.RTCommandType commandType = entry.commandType;
                }
            }
        }

        [Conditional("DEBUG")]
        public void DebugDump()
        {
            int index = 0;

            bool leakSubEnabled = this.LeakSubtractionInfo.Enabled;

            foreach (RoboCtl.RTTableEntry entry in this.Table.RTEntryTable)
            {
                index++;
            }
        }
    }
}
