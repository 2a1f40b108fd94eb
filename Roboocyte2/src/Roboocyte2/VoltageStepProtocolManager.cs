/*
 * Loads voltage-step protocols from XML files, indexes a folder of them by protocol name, and
 * turns a protocol into realtime command tables. For each repeat, optional leak sweeps come first:
 * they are scaled down from the real steps and bracketed by leak commands. Then come the
 * protocol's own steps, bracketed by start and stop commands. Every step becomes a voltage entry
 * followed by a wait entry in milliseconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using RoboScript;
using YAXLib;

namespace Roboocyte2
{
    public class VoltageStepProtocolManager
    {
        /// <summary>
        /// Loads protocol information from file into VoltageProtocol structure
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="productVersion">Product version to be stored in file</param>
        /// <param name="protocol"></param>
        /// <returns></returns>
        public static Tuple<bool, string> LoadFromFile(string fileName, string productVersion, out VoltageStepProtocol protocol)
        {
            // protocol stays null on every failure path, which returns false with a message. Only
            // YAXException is caught here.
            protocol = null;
            try
            {
                // The policy throws errors only; the code below reads ParsingErrors afterwards to
                // react to problems that did not throw.
                YAXSerializer s = new YAXSerializer(typeof(VoltageStepProtocol),
                    YAXExceptionHandlingPolicies.ThrowErrorsOnly,
                    YAXExceptionTypes.Error,
                    YAXSerializationOptions.DontSerializeNullObjects);
                object obj = s.DeserializeFromFile(fileName);
                if (obj != null)
                {
                    protocol = (obj as VoltageStepProtocol);
                    if (protocol != null)
                    {
                        // ProductVersion, BaselineROI, WaitTimeBetweenSweeps and
                        // PotentialForWaitTime are the members declared to warn when missing. With
                        // exactly two parsing errors, the version is replaced by the caller's and
                        // the baseline ROI is reset. With four, the two wait fields are also
                        // zeroed. Any other count leaves the protocol as read.
                        if (s.ParsingErrors.Count == 2)
                        {
                            protocol.ProductVersion = productVersion;
                            protocol.BaselineROI = new VoltageStepProtocol.ROI();
                        }
                        else if (s.ParsingErrors.Count == 4)
                        {
                            protocol.ProductVersion = productVersion;
                            protocol.BaselineROI = new VoltageStepProtocol.ROI();
                            protocol.WaitTimeBetweenSweeps = 0;
                            protocol.PotentialForWaitTime = 0;
                        }
                        return Tuple.Create(true, "OK");
                    }
                    else
                    {
                        return Tuple.Create(false, "Error in file format");
                    }
                }
                else
                {
                    return Tuple.Create(false, "File format is not correct");
                }
            }
            catch (YAXException e)
            {
                return Tuple.Create(false, e.Message);
            }
        }

        /// <summary>
        /// Loads all IV protocol names and file names from protocol folder
        /// </summary>
        public static Tuple<List<Tuple<string, string>>, List<Tuple<string, string>>> LoadIVProtocols(string protocolFilesPath)
        {
            List<Tuple<string, string>> allProtocolNamesAndFiles = new List<Tuple<string, string>>();
            List<Tuple<string, string>> filesWithErrors = new List<Tuple<string, string>>();
            Tuple<List<Tuple<string, string>>, List<Tuple<string, string>>> result =
                Tuple.Create(allProtocolNamesAndFiles, filesWithErrors);
            DirectoryInfo di = new DirectoryInfo(protocolFilesPath);
            // A missing folder is not an error: both lists come back empty.
            if (!di.Exists) return result;

            // Only files directly in the folder with the protocol extension are read; subfolders
            // are not searched.
            FileInfo[] files = di.GetFiles("*." + VoltageStepProtocol.FileExtension);
            foreach (FileInfo file in files)
            {
                // Each file is handled on its own: any exception records the file path and message
                // in the error list, and the loop moves on to the next file.
                try
                {
                    string protocolName = GetProtocolFromFile(file.FullName);
                    if (string.IsNullOrEmpty(protocolName))
                    {
                        filesWithErrors.Add(Tuple.Create(file.FullName, "Protocol name is empty or null"));
                    }
                    else
                    {
                        allProtocolNamesAndFiles.Add(Tuple.Create(protocolName, file.FullName));                        
                    }
                }
                catch (XmlException e)
                {
                    filesWithErrors.Add(Tuple.Create(file.FullName, e.Message));
                }
                catch (Exception ex)
                {
                    filesWithErrors.Add(Tuple.Create(file.FullName, ex.Message));
                }
            }

            if (filesWithErrors.Count > 0)
            {
                string.Format("Error reading {0} protocol files", filesWithErrors.Count);                
            }

            return result;
        }

        public static string GetProtocolFromFile(string filename)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external resources the document references, such as a DTD, are not
            // fetched while loading.
            doc.XmlResolver = null;
            doc.Load(filename);
            XmlNodeList protocols = doc.GetElementsByTagName("ProtocolName");
            // The first ProtocolName element anywhere in the document wins. If there is none, the
            // node list returns null and reading InnerText throws, which LoadIVProtocols records
            // as a file error.
            return protocols[0].InnerText;
        }

        /// <summary>
        /// Counts number of protocol files in protocols folder
        /// But does not take into account invalid protocol files
        /// </summary>
        /// <returns></returns>
        public static int GetNumberOfProtocols(string protocolFilesPath)
        {
            Tuple<List<Tuple<string,string>>,List<Tuple<string,string>>> existingIVProtocols =
                LoadIVProtocols(protocolFilesPath);
            // Parses every file in the folder on each call; files that fail or have no protocol
            // name are not counted.
            return (existingIVProtocols.Item1.Count);
        }

        public static string GetFileNameFromProtocolName(
            List< Tuple<string,string> > allProtNames, string protToFind)
        {
            // Compares protocol names exactly and case-sensitively. With duplicate names, the
            // first entry in list order wins. No match gives an empty string rather than null.
            Tuple<string, string> match = allProtNames.Find(t => t.Item1 == protToFind);
            if(match != null)
            {
                return match.Item2;
            }
            return string.Empty;
        }
        

        /// <summary>
        /// Create realtime tables from the protocol information
        /// Result table can then be uploaded to the board
        /// </summary>
        /// <returns></returns>
        public static List<RealtimeTableManager> CreateTablesFromVoltageStepProtocol(VoltageStepProtocol prot)
        {
            //Repeat section
            List<RealtimeTableManager> allTables = new List<RealtimeTableManager>();

            // A repeat count of zero or less gives an empty list. Each repeat gets its own table,
            // tagged with its repeat index by SetIVRecordingIndex.
            for (int rep = 0; rep < prot.Repeat; rep++)
            {
                //Leak subtraction section
                RealtimeTableManager table = new RealtimeTableManager(prot.LeakSubtraction.Enabled);

                // With no steps, the loop ends before any table is added, so the result is empty;
                // the first step is needed below as the base voltage.
                if (prot.VoltageSteps.Count == 0) break;
                //Re-base during leakage subtraction voltage step calculation to depend on first step
                table.LeakSubtractionInfo = prot.LeakSubtraction.Copy();
                int baseVoltage = prot.VoltageSteps[0].Voltage;

                if (prot.LeakSubtraction.Enabled)
                {
                    AddLeakRecordings(prot, rep, table, baseVoltage);
                    AddVoltageSteps(prot, rep, table, true);
                }
                else
                {
                    AddVoltageSteps(prot, rep, table, false);
                }
                table.SetIVRecordingIndex(rep);

                allTables.Add(table);
            }
            return allTables;
        }

        /// <summary>
        /// Builds every repeat into one table. With leak subtraction on, each repeat's leak sweeps
        /// come before its IV sweep.
        /// </summary>
        public static RealtimeTableManager CreateOneTableFromVoltageStepProtocol(VoltageStepProtocol prot)
        {
            //Leak subtraction section
            RealtimeTableManager table = new RealtimeTableManager(prot.LeakSubtraction.Enabled);

            //Repeat section
            for (int rep = 0; rep < prot.Repeat; rep++)
            {
                // With no steps, the table comes back with no entries.
                if (prot.VoltageSteps.Count == 0) break;

                //Re-base during leakage subtraction voltage step calculation to depend on first step
                table.LeakSubtractionInfo = prot.LeakSubtraction.Copy();
                int baseVoltage = prot.VoltageSteps[0].Voltage;

                if (prot.LeakSubtraction.Enabled)
                {
                    AddLeakRecordings(prot, rep, table, baseVoltage);
                    AddVoltageSteps(prot, rep, table, true);
                }
                else
                {
                    AddVoltageSteps(prot, rep, table, false);
                }
            }
            return table;
        }

        private static void AddLeakRecordings(VoltageStepProtocol prot, int rep, 
                                RealtimeTableManager table, int baseVoltage)
        {
            // Runs one leak sweep per LeakSweeps. With zero sweeps nothing is added, which also
            // keeps the division below from running with a zero divisor.
            for (int i = 0; i < prot.LeakSubtraction.LeakSweeps; i++)
            {
                AddCommand(table, RoboCtl.RTCommandType.StartLeakSub);
                
                foreach (VoltageStepProtocol.VoltageStep vs in prot.VoltageSteps)
                {
                    int inmicroV;

                    // This is a reference comparison: the first step, and any later entry that is
                    // the same object, uses the leak holding voltage instead of a scaled value.
                    if (vs == prot.VoltageSteps[0])
                    {
                        inmicroV = prot.LeakSubtraction.HoldingVoltage * 1000;
                    }
                    else
                    {
                        // Takes the step's voltage for this repeat relative to the first step,
                        // divides it by the sweep count, and converts mV to µV with integer
                        // truncation. Example: step -20 mV, increment 10, rep 1, base -80, 4
                        // sweeps gives (-20 + 10 + 80) * 1000 / 4 = 17500 µV.
                        int leakInmicroV = (vs.Voltage + rep * vs.Increment - baseVoltage) * 1000 / (prot.LeakSubtraction.LeakSweeps);
                        // Continuing with a holding voltage of -80 mV (-80000 µV): Standard gives
                        // -62500 µV and Perfect flips the sign to give -97500 µV. Alternating
                        // gives -97500 on even sweeps (i = 0, 2, ...) and -62500 on odd ones.
                        // Unknown types act like Standard.
                        switch (prot.LeakSubtraction.Type)
                        {
                            case RoboPropDll.enLeakType.Standard:
                                inmicroV = leakInmicroV + (prot.LeakSubtraction.HoldingVoltage * 1000);
                                break;
                            case RoboPropDll.enLeakType.Alternating:
                                int sign = (i % 2 == 0 ? -1 : 1);
                                inmicroV = sign * leakInmicroV + (prot.LeakSubtraction.HoldingVoltage * 1000);                                
                                break;
                            case RoboPropDll.enLeakType.Perfect:
                                inmicroV = -1 * leakInmicroV + (prot.LeakSubtraction.HoldingVoltage * 1000);
                                break;
                            default:
                                inmicroV = leakInmicroV + (prot.LeakSubtraction.HoldingVoltage * 1000);
                                break;
                        }
                    }
                    // Leak steps keep the step's own wait in milliseconds, so a leak sweep has the
                    // same timing as a real sweep.
                    AddStepInmicroV(table, inmicroV, vs.Wait);
                }
                
                AddCommand(table, RoboCtl.RTCommandType.StopLeakSub);
            }
        }

        private static void AddVoltageSteps(VoltageStepProtocol prot, int rep, 
                                        RealtimeTableManager table, bool leakEnabled)
        {
            // The start and stop commands depend on leak mode; the steps between them are the same
            // either way.
            if (leakEnabled)
            {
                AddCommand(table, RoboCtl.RTCommandType.StartLeakMain);
            }
            else
            {
                AddCommand(table, RoboCtl.RTCommandType.Start);
            }

            foreach (VoltageStepProtocol.VoltageStep vs in prot.VoltageSteps)
            {
                // Voltage in mV for this repeat: for example, 10 mV with increment 5 becomes 20 mV
                // on repeat index 2.
                int finalVoltage = vs.Voltage + rep * vs.Increment;
                // Every flagged step is passed to SetRelevantVoltage in step order, with its
                // repeat-adjusted voltage.
                if (vs.RelevantVoltage)
                {
                    table.SetRelevantVoltage(finalVoltage);
                }
                AddStep(table, finalVoltage, vs.Wait);
            }
            if (leakEnabled)
            {
                AddCommand(table, RoboCtl.RTCommandType.StopLeakMain);
            }
            else
            {
                AddCommand(table, RoboCtl.RTCommandType.Stop);
            }
        }

        private static void AddCommand(RealtimeTableManager table, RoboCtl.RTCommandType command)
        {
            RoboCtl.RTTableEntry rtEntry = new RoboCtl.RTTableEntry();
            rtEntry.commandType = command;
            table.AddEntry(rtEntry);
        }

        /// <summary>
        /// Appends exactly two entries: the voltage in mV, then the wait in ms.
        /// </summary>
        private static void AddStep(RealtimeTableManager table, int voltage, int wait)
        {
            RoboCtl.RTTableEntry rtEntry = new RoboCtl.RTTableEntry();
            rtEntry.commandType = RoboCtl.RTCommandType.Voltage;
            rtEntry.SetVoltageValueInmV(voltage);
            table.AddEntry(rtEntry);

            rtEntry = new RoboCtl.RTTableEntry();
            rtEntry.commandType = RoboCtl.RTCommandType.Wait;
            rtEntry.SetWaitValueInmS(wait);
            table.AddEntry(rtEntry);
        }

        /// <summary>
        /// Adds the same pair of entries as AddStep, but with the voltage in µV, so the scaled leak
        /// values keep sub-millivolt precision.
        /// </summary>
        private static void AddStepInmicroV(RealtimeTableManager table, int voltage, int wait)
        {
            RoboCtl.RTTableEntry rtEntry = new RoboCtl.RTTableEntry();
            rtEntry.commandType = RoboCtl.RTCommandType.Voltage;
            rtEntry.SetVoltageValueInmicroV(voltage);
            table.AddEntry(rtEntry);

            rtEntry = new RoboCtl.RTTableEntry();
            rtEntry.commandType = RoboCtl.RTCommandType.Wait;
            rtEntry.SetWaitValueInmS(wait);
            table.AddEntry(rtEntry);
        }

    }
}
