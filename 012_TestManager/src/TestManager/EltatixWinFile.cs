/*
 * Exports a stored battery discharge test as two tab-separated text files written in the
 * Windows-1252 code page. The main file holds method, test value and limits, resampled voltage,
 * current and capacity readings, a REPORT block and an XML-like trailer; a companion file named
 * with a .BVM suffix holds per-cell voltage rows. FileExport writes the main file first and goes
 * on to the cell file only when that succeeds; a failed or canceled cell export deletes the main
 * file again, while a not-applicable one keeps it. The two writers and the resampling step all
 * poll one static cancel flag and report percentages through the progress event, and failures
 * while writing delete the partly written file through RemoveFile.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;


namespace TestManager
{
    public class EltatixWinFile
    {
        /// <summary>
        /// Raised with a percentage and a stage label such as "EltatixWin", "BVM Samples",
        /// "Filtering" or "EltatixWin Samples"; FileExport raises it at 0 when each stage begins,
        /// and the loops raise it only when the rounded percentage changes.
        /// </summary>
        public event Action<int, string> ExportTWinNotifyProgress;
        protected void OnExportTWinNotifyProgress(int pval, string stateMsg)
        {
            // With no subscriber the export runs without any progress output.
            if (ExportTWinNotifyProgress != null)
                ExportTWinNotifyProgress(pval, stateMsg);
        }
        /// <summary>
        /// Instrument storage from which ExportBVMtoTxt loads the test's sample package by id; set
        /// once by the constructor.
        /// </summary>
        Storage.Instrument Store;
        public EltatixWinFile(Storage.Instrument storage)
        {
            Store = storage;
        }

        /// <summary>
        /// Static, so one flag is shared by every instance; this class only reads it at its
        /// checkpoints and clears it, so setting it true elsewhere stops whichever export is
        /// running at its next check.
        /// </summary>
        public static bool TWinExportCanceled = false;
        /// <summary>
        /// fileName names the main file and the cell file is written beside it as fileName plus
        /// ".BVM". resolution is the grid step for resampling the main readings; TimeSpan.Zero
        /// yields a single readings row at time 0. Returns OK, NOTAPPLICABLE when there is no cell
        /// data, or CANCELED or FAILED.
        /// </summary>
        public EltatixStorage.TWINEXPORT_RES FileExport(EltatixStorage.Test Test, string fileName, TimeSpan resolution)
        {
            EltatixStorage.TWINEXPORT_RES result = EltatixStorage.TWINEXPORT_RES.FAILED;
            try
            {
                // Code page 1252 is the Windows Western European encoding used for both files; on
                // .NET Core it needs a registered code page provider, otherwise GetEncoding throws
                // and the export returns FAILED.
                System.Text.Encoding e = System.Text.Encoding.GetEncoding(1252);
                OnExportTWinNotifyProgress(0, "EltatixWin");
                // The cast needs the test's Testspace to be a LogicPart.Testspace; a non-null
                // Testspace of another type throws and ends in the catch below as FAILED.
                result = ExportMainToTxt((LogicPart.Testspace)Test.Testspace, fileName, e, resolution);
                if (result != EltatixStorage.TWINEXPORT_RES.OK)
                {
                    // The flag is cleared before returning so a cancel affects only this export;
                    // the cell file is not attempted after a main file that did not end OK.
                    TWinExportCanceled = false;
                    return result;
                }
                OnExportTWinNotifyProgress(0, "EltatixWin BVM");
                // The cell export reuses the same encoding so both files share one code page.
                result = ExportBVMtoTxt(Test, fileName, e);
                if (result == EltatixStorage.TWINEXPORT_RES.FAILED
                  || result == EltatixStorage.TWINEXPORT_RES.CANCELED)
                {
                    // Only the main file is deleted here; ExportBVMtoTxt removes its own partial
                    // .BVM file when a write fails or is canceled. A NOTAPPLICABLE result keeps
                    // the main file and is passed on to the caller unchanged.
                    RemoveFile(null, fileName);
                }
                TWinExportCanceled = false;
            }
            catch (Exception ex)
            {
                // Logged under the "EltatixFiles" source through Logg; the exception is not
                // rethrown.
                Logg(Evlevex.Logger.LogLevel.ERROR, "FileExport", ex);
                result = EltatixStorage.TWINEXPORT_RES.FAILED;
            }
            return result;
        }

        private void Logg(Evlevex.Logger.LogLevel lev, string msg, Exception e)
        {
            Evlevex.Logger.Write("EltatixFiles", lev, msg, e);
        }

        /// <summary>
        /// Writes the .BVM file: two rows of stored float and open circuit voltages, then one row
        /// per time window found by FindNextT1T2, each row holding the window's times and one
        /// voltage per cell series. Returns NOTAPPLICABLE without creating a file when there is no
        /// package or no cell sample within the test duration.
        /// </summary>
        private EltatixStorage.TWINEXPORT_RES ExportBVMtoTxt(EltatixStorage.Test t, string fileName, Encoding encoding)
        {
            string BVMfilename;
            EltatixStorage.TWINEXPORT_RES readFileResult = EltatixStorage.TWINEXPORT_RES.FAILED;

            try
            {
                if (TWinExportCanceled)
                {
                    readFileResult = EltatixStorage.TWINEXPORT_RES.CANCELED;
                    return readFileResult;
                }
                BVMfilename = fileName + ".BVM";
                // The cast requires a TestManagerTest; its source id selects the sample package
                // that Store.Export returns.
                TestManagerTest tstm = (TestManagerTest)t;
                int testPakId = tstm.source.Id;
                Storage.TestPak tp = Store.Export(testPakId);

                int startT1 = 0, startT2 = 0, maxT;
                long virtualStart;
                // maxT is the test duration in milliseconds and bounds the sample times
                // FindNextT1T2 considers.
                maxT = (int)t.Duration.TotalMilliseconds;
                // Milliseconds since midnight from hour and minute only, so a start at 14:05:37
                // gives 50,700,000; the seconds and the date are dropped.
                virtualStart = t.Start.Minute * 60 * 1000 + t.Start.Hour * 60 * 60 * 1000;

                // Starting from int.MinValue finds the first window; startT1 and startT2 are only
                // meaningful when this returns true.
                if (tp == null || !FindNextT1T2(tp.sample, int.MinValue, maxT, ref startT1, ref startT2))
                {
                    readFileResult = EltatixStorage.TWINEXPORT_RES.NOTAPPLICABLE;
                    return readFileResult;
                }
                int sampleCount = 0;
                long samples = 0;
                int progress;
                int prevProgress = -1;
                int cellCount = 0;
                // Cell series are those whose name starts with U and has at least one more
                // character, so a series named just "U" is not a cell. sampleCount sums their
                // samples and serves only as the progress denominator.
                foreach (var ss in tp.sample)
                {
                    if (ss.Name[0] == 'U'
                     && ss.Name.Length > 1)
                    {
                        sampleCount += ss.Sample.Count;
                        cellCount++;
                    }
                }
                // With append set to false an existing file of this name is overwritten.
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(BVMfilename, false, encoding))
                {
                    try
                    {
                        #region Write Cell voltages at Open ckt and at float, before testing
                        // Time -1000 writes the float voltages and time 0 the open circuit
                        // voltages, because floatOrOpenVoltages chooses the result by whether time
                        // is zero; both rows come before the readings.
                        floatOrOpenVoltages(virtualStart, sw, t, cellCount, -1000);
                        floatOrOpenVoltages(virtualStart, sw, t, cellCount, 0);
                        #endregion
                        // Each pass writes one row for the current t1 to t2 window, then
                        // FindNextT1T2 searches for sample times greater than startT2 + 1; the
                        // loop stops when no cell has such a sample up to maxT.
                        do
                        {
                            // Row header: time of day in milliseconds at t1, then t1, t2 and the
                            // cell count, tab separated; the cell voltages follow on the same
                            // line.
                            sw.Write(string.Format("{0}\t{1}\t{2}\t{3}", (virtualStart + startT1).ToString(), startT1.ToString(), startT2.ToString(), cellCount.ToString()));
                            foreach (var ss in tp.sample)
                            {
                                // Checked once per series of each row; a cancel closes and deletes
                                // the partial .BVM file before returning.
                                if (TWinExportCanceled)
                                {
                                    RemoveFile(sw, BVMfilename);
                                    readFileResult = EltatixStorage.TWINEXPORT_RES.CANCELED;
                                    return readFileResult;
                                }
                                if (ss.Name[0] == 'U'
                   && ss.Name.Length > 1)
                                {
                                    // The cell's value is its last sample at or before t2, scaled
                                    // by 1000 and truncated, so 2.1567 writes 2156; a cell with no
                                    // sample up to t2 writes 0.
                                    int voltNow = 0;
                                    foreach (var s in ss.Sample)
                                    {
                                        if (s.Time > startT2)
                                            break;
                                        voltNow = (int)(s.Value * 1000.0);
                                    }
                                    sw.Write(string.Format("\t{0}", (voltNow).ToString()));
                                    samples++;
                                    // samples counts one per cell per written row, and the
                                    // percentage compares it with the total number of cell
                                    // samples.
                                    progress = (int)Math.Round((double)samples / (double)sampleCount * 100);
                                    if (progress != prevProgress)
                                    {
                                        OnExportTWinNotifyProgress(progress, "BVM Samples");
                                    }
                                    prevProgress = progress;
                                }
                            }
                            sw.WriteLine();
                        }
                        while (FindNextT1T2(tp.sample, startT2 + 1, maxT, ref startT1, ref startT2));
                    }
                    catch (Exception)
                    {
                        // Closes the writer and deletes the partial .BVM file; FileExport then
                        // removes the main file on this FAILED result.
                        RemoveFile(sw, BVMfilename);
                        readFileResult = EltatixStorage.TWINEXPORT_RES.FAILED;
                        return readFileResult;
                    }
                }
                readFileResult = EltatixStorage.TWINEXPORT_RES.OK;
            }
            catch (Exception)
            {
                // Errors before the file is opened, such as a failed cast or a throwing
                // Store.Export, end here as FAILED without a log entry and without a file to
                // remove.
                readFileResult = EltatixStorage.TWINEXPORT_RES.FAILED;
            }
            return readFileResult;
        }

        /// <summary>
        /// Writes one row with the cell voltages stored under the open circuit result
        /// (time 0) or the float result (any other time).
        /// </summary>
        private void floatOrOpenVoltages(long virtualBaseTick, System.IO.StreamWriter swriter,
          EltatixStorage.Test t, int cellCount, int time)
        {
            var txt = time == 0 ? "OpenCellVoltage" : "FloatCellVoltage";
            // The header repeats time as both t1 and t2, so the float row carries virtualBaseTick
            // - 1000 as its time of day.
            swriter.Write(string.Format("{0}\t{1}\t{2}\t{3}",
              (virtualBaseTick + time).ToString(), time.ToString(), time.ToString(), cellCount.ToString()));
            // Cells are indexed from 1 in the result; a null entry writes 0, and values are scaled
            // by 1000 and truncated, so 2.25 writes 2250.
            for (short i = 0; i < cellCount; i++)
            {
                swriter.Write(string.Format("\t{0}",
                  ((int)(((double?)t.Results.IX[txt][(short)(i + 1)] ?? 0) * 1000.0)).ToString()));
            }
            swriter.WriteLine();
        }

        /// <summary>
        /// t1 becomes the earliest and t2 the latest of each cell's first sample time after startT,
        /// looking only at samples up to maxT; both are reset on entry. Returns false when no cell
        /// has such a sample, leaving t1 at int.MaxValue and t2 at int.MinValue.
        /// </summary>
        bool FindNextT1T2(List<Storage.SampleSerie> lss, int startT, int maxT, ref int t1, ref int t2)
        {
            t1 = int.MaxValue;
            t2 = int.MinValue;
            int? forceT2 = null;
            foreach (var x in lss)
            {
                if (x.Name[0] == 'U'
                 && x.Name.Length > 1)
                {
                    // The scan stops at the first sample past maxT, so it depends on each series
                    // being in ascending time order.
                    for (int i = 0; i < x.Sample.Count && x.Sample[i].Time <= maxT; i++)
                    {
                        var c = x.Sample[i];
                        if (c.Time > startT)
                        {
                            if (c.Time < t1)
                            {
                                t1 = c.Time;
                            }
                            if (c.Time > t2)
                            {
                                t2 = c.Time;
                            }
                            // A cell's last sample has no follower, so it cannot set a cap.
                            if (i >= x.Sample.Count - 1)
                                break;
                            // Looks at the sample that follows the first one past startT. If it
                            // comes before maxT, its time becomes a cap on t2 once all cells are
                            // scanned, so the row window never reaches into a cell's next reading.
                            c = x.Sample[i + 1];
                            // A follower at or past maxT sets no cap and an existing cap that is
                            // not larger is kept, so forceT2 ends as the smallest follower time
                            // below maxT.
                            if (c.Time >= maxT
                              || forceT2.HasValue && forceT2.Value <= c.Time)
                            {
                                break;
                            }
                            forceT2 = c.Time;
                            // Every branch stops at the first sample past startT, so each cell
                            // contributes at most one time to t1 and t2.
                            break;
                        }
                    }
                }
            }
            // The cap overrides the maximum found above when it is smaller. For example, if cell A
            // has samples at 1000 and 1500 and cell B has one at 1800, t2 becomes 1500 rather than 1800.
            if (forceT2.HasValue && forceT2.Value < t2)
                t2 = forceT2.Value;
            return (t1 != int.MaxValue && t2 != int.MinValue);
        }

        /// <summary>
        /// One resampled row of the main file's Readings table: Time is the grid time and RowValues
        /// holds one value per quantity, in the order of Quantities.
        /// </summary>
        internal class SampleDataRow
        {
            public System.TimeSpan Time { get; set; }
            public readonly List<string> Quantities;
            public double[] RowValues { get; set; }

            /// <summary>
            /// Quantities refers to the caller's list, not a copy. With a null list both Quantities
            /// and RowValues stay null; otherwise each value starts at 0.0 and keeps it when a
            /// series supplies nothing.
            /// </summary>
            public SampleDataRow(List<string> quantList)
            {
                if (quantList != null)
                {
                    Quantities = new List<string>();
                    Quantities = quantList;
                    RowValues = new double[Quantities.Count];
                }
            }
        }

        /// <summary>
        /// Writes the main file in order: header with method, test value and limits, the Readings
        /// table resampled at the given step, the REPORT block, then the XML-like EltatixWinFile
        /// block. Missing required setup or result data throws InvalidDataException before the file
        /// is opened, which the outer catch logs and returns as FAILED.
        /// </summary>
        private EltatixStorage.TWINEXPORT_RES ExportMainToTxt(LogicPart.Testspace TestSource, string fileName, Encoding encoding, TimeSpan resolution)
        {
            EltatixStorage.TWINEXPORT_RES result = EltatixStorage.TWINEXPORT_RES.FAILED;
            try
            {
                if (TWinExportCanceled)
                {
                    result = EltatixStorage.TWINEXPORT_RES.CANCELED;
                    return result;
                }
                #region extract data from Testspace
                int methodIdx;
                string methodParForDReports = string.Empty;
                string methodForTestmethodParameter = (string)(TestSource.TestSetup as Evlevex.NamedField)["T_Method"];
                double? testValue = (double?)TestSource.TestSetup.IX["T_Set_Value"][0];
                // The set value is required for every method, including V_LOGG, which afterwards
                // writes 0 in its place.
                if (testValue == null)
                    throw new System.IO.InvalidDataException("Testvalue missing");
                double? nominalPow_I = null;

                // methodIdx is the number written in brackets on the Test Method line, and the
                // label goes on the next line; only CONST_I and CONST_P fill the nominal value
                // written as Item9. Any other method text aborts the export.
                switch (methodForTestmethodParameter)
                {
                    case "CONST_I":
                        methodIdx = 0;
                        methodParForDReports = "Constant I";
                        nominalPow_I = (double?)((Evlevex.NamedField)TestSource.TestSetup)["Nominal_Current"];
                        break;
                    case "CONST_P":
                        methodIdx = 1;
                        methodParForDReports = "Constant P";
                        // Power set values are divided by 1000 and rounded to two decimals, so
                        // 1500 becomes 1.5.
                        testValue = Math.Round((double)testValue.Value / 1000, 2);
                        nominalPow_I = (double?)((Evlevex.NamedField)TestSource.TestSetup)["Nominal_Power"];
                        break;
                    case "CONST_R":
                        methodIdx = 2;
                        methodParForDReports = "Constant R";
                        break;
                    case "PROFILE_I":
                        methodIdx = 3;
                        methodParForDReports = "I Profile";
                        break;
                    case "PROFILE_P":
                        methodIdx = 4;
                        methodParForDReports = "P Profile";
                        testValue = Math.Round((double)testValue.Value / 1000, 2);
                        break;
                    case "V_LOGG":
                        methodIdx = 5;
                        methodParForDReports = "V Logg";
                        testValue = 0.0;
                        break;
                    default:
                        throw new System.IO.InvalidDataException("Testmethod missing");
                }

                // The discharge time is required: it is written as Duration and CompDuration and
                // also marks the end of the resampling grid.
                TimeSpan? dischTime = (TimeSpan?)((Evlevex.NamedField)TestSource.Results)["Discharge_Time"];
                if (dischTime == null)
                    throw new System.IO.InvalidDataException("Discharge Time missing");

                // Each limit value is used only when its enable flag is exactly true; a false or
                // null flag leaves it null, which the header writes as an empty cell.
                double? warnVolt = ((bool?)((Evlevex.NamedField)TestSource.TestSetup)["LIM_U_WE"]) == true ?
                    (double?)((Evlevex.NamedField)TestSource.TestSetup)["LIM_U_WV"] : null;
                double? warnCapac = (bool?)((Evlevex.NamedField)TestSource.TestSetup)["LIM_Q_WE"] == true ?
                    (double?)((Evlevex.NamedField)TestSource.TestSetup)["LIM_Q_WV"] : null;

                double? stopVolt = ((bool?)((Evlevex.NamedField)TestSource.TestSetup)["LIM_U_SE"]) == true ?
                    (double?)((Evlevex.NamedField)TestSource.TestSetup)["LIM_U_SV"] : null;
                // stopTime comes from the LIM_T_W pair and endTime from the LIM_T_S pair; below,
                // endTime fills the Stop Limit line and stopTime the Warning Limit line.
                TimeSpan? stopTime = (bool?)((Evlevex.NamedField)TestSource.TestSetup)["LIM_T_WE"] == true ?
                    (TimeSpan?)((Evlevex.NamedField)TestSource.TestSetup)["LIM_T_WV"] : null;
                TimeSpan? endTime = (bool?)((Evlevex.NamedField)TestSource.TestSetup)["LIM_T_SE"] == true ?
                    (TimeSpan?)((Evlevex.NamedField)TestSource.TestSetup)["LIM_T_SV"] : null;
                double? stopCapac = (bool?)((Evlevex.NamedField)TestSource.TestSetup)["LIM_Q_SE"] == true ?
                    (double?)((Evlevex.NamedField)TestSource.TestSetup)["LIM_Q_SV"] : null;
                bool warnableCellCnt = (bool?)((Evlevex.NamedField)TestSource.TestSetup)["LIM_UC_WE"] == true;
                // The cell warning value is read whatever its flag; the flag itself is written
                // separately as 0 or 1.
                double? warnCellCnt = (double?)((Evlevex.NamedField)TestSource.TestSetup)["LIM_UC_WV"];

                LogicPart.Model.TimeSeriesBindingList tbinding = new LogicPart.Model.TimeSeriesBindingList();
                tbinding.Add(new LogicPart.Model.TimeSeries("U", "U", "V"));
                tbinding.Add(new LogicPart.Model.TimeSeries("I", "I", "A"));
                tbinding.Add(new LogicPart.Model.TimeSeries("Q", "Q", "Ah"));
                foreach (var U in TestSource.Data("U"))
                {
                    tbinding["U"].SampleList.Add(new LogicPart.Model.Sample(TimeSpan.FromMilliseconds(U.i), U.d));
                }
                foreach (var c in TestSource.Data("I"))
                {
                    tbinding["I"].SampleList.Add(new LogicPart.Model.Sample(TimeSpan.FromMilliseconds(c.i), c.d));
                }
                foreach (var q in TestSource.Data("Q"))
                {
                    tbinding["Q"].SampleList.Add(new LogicPart.Model.Sample(TimeSpan.FromMilliseconds(q.i), q.d));
                }
                // H:MM text for the time limits, so 2 h 5 min gives 2:05; empty when the limit is
                // disabled.
                var htmlTime = stopTime == null ? string.Empty : string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}:{1:D2}", stopTime.Value.Hours, stopTime.Value.Minutes);
                var twinTime = endTime == null ? string.Empty : string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}:{1:D2}", endTime.Value.Hours, endTime.Value.Minutes);
                #endregion // Extract data

                #region write RPT
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName, false, encoding))
                {
                    try
                    {
                        sw.WriteLine(string.Format("{0}\t{1}\t\t", "TORKELWIN", "SAVEFILE"));
                        sw.WriteLine(string.Format("{0}\t{1}{2}{3}\t\t", "Test Method", "[", methodIdx, "]"));
                        sw.WriteLine(string.Format("{0}\t{1}\t\t", methodParForDReports, ((double)testValue).ToString(System.Globalization.CultureInfo.InvariantCulture)));
                        sw.WriteLine("\t\t\t\t");
                        sw.WriteLine(string.Format("{0}\t{1}\t{2}\t{3}", "", "Time", "Volt", "Capacity"));
                        // The time limit text is placed directly into the format string rather
                        // than passed as an argument; voltages round to two decimals and
                        // capacities to one, with a dot as separator.
                        sw.WriteLine(string.Format("{0}\t" + twinTime + "\t{1}\t{2}", "Stop Limit", stopVolt == null ? string.Empty : Math.Round((double)stopVolt, 2).ToString(System.Globalization.CultureInfo.InvariantCulture), stopCapac == null ? string.Empty : Math.Round((double)stopCapac, 1).ToString(System.Globalization.CultureInfo.InvariantCulture)));
                        sw.WriteLine(string.Format("{0}\t" + htmlTime + "\t{1}\t{2}", "Warning Limit", warnVolt == null ? string.Empty : Math.Round((double)warnVolt, 2).ToString(System.Globalization.CultureInfo.InvariantCulture), warnCapac == null ? string.Empty : Math.Round((double)warnCapac, 1).ToString(System.Globalization.CultureInfo.InvariantCulture)));
                        sw.WriteLine("");
                        sw.WriteLine(string.Format("{0}\t{1}\t{2}\t{3}", "Graph", "Time-Axis", "Volt-Axis", ""));
                        sw.WriteLine(string.Format("{0}\t{1}\t{2}\t{3}", "Minimum", "A", "A", ""));
                        sw.WriteLine(string.Format("{0}\t{1}\t{2}\t{3}", "Maximum", "A", "A", ""));
                        // The increment is the step in seconds printed with no decimals, so 90.4 s
                        // prints as 90.
                        sw.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}\t{1}\t{2:0}\t{3}", "Desired increment:", "0:00:00", resolution == TimeSpan.Zero ? 0 : resolution.TotalSeconds, ""));
                        sw.WriteLine("\t\t\t");
                        sw.WriteLine(string.Format("{0}\t{1}\t{2}\t{3}", "End of test at:", "0", "", ""));
                        sw.WriteLine("\t\t\t");
                        sw.WriteLine("\t\t\t");
                        sw.WriteLine("\t\t\t");
                        sw.WriteLine("\t\t\t");
                        sw.WriteLine("\t\t\t");
                        sw.WriteLine("\t\t\t");
                        sw.WriteLine("\t\t\t");
                        sw.WriteLine("\t\t\t");

                        // The Readings table is written only when there is voltage data; otherwise
                        // the file goes straight on to the REPORT block.
                        if (tbinding["U"].SampleList.Count > 0)
                        {
                            sw.WriteLine("Readings");
                            sw.WriteLine(string.Format("{0}\t{1}\t{2}\t{3}", "Time", "Volt", "Current", "Capacity"));
                            List<SampleDataRow> Filtered;
                            Filtered = GetFilteredSampleDataTable(ref result, dischTime, tbinding, new List<string>() { "U", "I", "Q" }, resolution == TimeSpan.Zero ? 0 : resolution.TotalSeconds);
                            // Null means the resampling was canceled and result already holds
                            // CANCELED; the partial file is closed and deleted.
                            if (Filtered == null)
                            {
                                RemoveFile(sw, fileName);
                                return result;
                            }
                            int sampleCnt = Filtered.Count;
                            int sampleDone = 0;
                            int progress;
                            int prevProgress = -1;
                            foreach (var x in Filtered)
                            {
                                if (TWinExportCanceled)
                                {
                                    RemoveFile(sw, fileName);
                                    result = EltatixStorage.TWINEXPORT_RES.CANCELED;
                                    return result;
                                }
                                // Time prints as H:MM:SS from the TimeSpan components; voltage and
                                // current use two decimals and capacity one, with a dot as
                                // separator.
                                sw.WriteLine(
                                  "{0}\t{1}\t{2}\t{3}",
                                  string.Format("{0}:{1:D2}:{2:D2}", x.Time.Hours, x.Time.Minutes, x.Time.Seconds),
                                  string.Format(CultureInfo.InvariantCulture, "{0:0.00}", x.RowValues[0]),
                                  string.Format(CultureInfo.InvariantCulture, "{0:0.00}", x.RowValues[1]),
                                  string.Format(CultureInfo.InvariantCulture, "{0:0.0}", x.RowValues[2]));
                                sampleDone++;
                                progress = (int)Math.Round((double)sampleDone / (double)sampleCnt * 100);
                                if (progress != prevProgress)
                                {
                                    OnExportTWinNotifyProgress(progress, "EltatixWin Samples");
                                }
                                prevProgress = progress;
                            }
                            sw.WriteLine("ENDREADINGS");
                        }
                        sw.WriteLine("REPORT\t\t\t");
                        sw.WriteLine("0\t\t\t");
                        // Battery IDField entries 0 to 2 become Item1 to Item3; a null entry
                        // writes an empty cell. Lines starting with a bare number are written as
                        // fixed text.
                        sw.WriteLine("Item1\t{0}\t\t", ((string)TestSource.Battery.IX["IDField"][0]) ?? string.Empty);
                        sw.WriteLine("Item2\t{0}\t\t", ((string)TestSource.Battery.IX["IDField"][1]) ?? string.Empty);
                        sw.WriteLine("Item3\t{0}\t\t", ((string)TestSource.Battery.IX["IDField"][2]) ?? string.Empty);
                        sw.WriteLine("Item4\t{0}\t\t", ((string)((Evlevex.NamedField)TestSource.Battery)["Battery_Id"]) ?? string.Empty);
                        sw.WriteLine("Item5\t{0}\t\t", ((string)((Evlevex.NamedField)TestSource.Battery)["Battery_Manufacturer"]) ?? string.Empty);
                        sw.WriteLine("Item6\t{0}\t\t", ((string)((Evlevex.NamedField)TestSource.Battery)["Battery_Type"]) ?? string.Empty);
                        sw.WriteLine("7\t\t\t");
                        sw.WriteLine("Item7\t{0}\t\t", ((string)((Evlevex.NamedField)TestSource.Results)["Tested_by"]) ?? string.Empty);
                        sw.WriteLine("Item8\t\t\t");
                        sw.WriteLine("10\t\t\t");
                        sw.WriteLine("Item9\t{0}\t\t", nominalPow_I == null ? string.Empty : Math.Round((double)nominalPow_I, 2).ToString(System.Globalization.CultureInfo.InvariantCulture));
                        // Start and end stamps use the current culture's short date and long time
                        // formats, unlike the invariant numbers elsewhere in the file.
                        DateTime? startTime = (DateTime?)((Evlevex.NamedField)TestSource.Results)["StartTime"];
                        string startDate = string.Empty;
                        string startTimeStr = string.Empty;
                        if (startTime != null)
                        {
                            startDate = startTime.Value.ToShortDateString();
                            startTimeStr = startTime.Value.ToLongTimeString();
                        }
                        sw.WriteLine("Start_Date\t{0}\t\t", startDate);
                        sw.WriteLine("Start_Time\t{0}\t\t", startTimeStr);
                        DateTime? endTime1 = (DateTime?)((Evlevex.NamedField)TestSource.Results)["EndTime"];
                        string endDate = string.Empty;
                        string endTime1Str = string.Empty;
                        if (endTime1 != null)
                        {
                            endDate = endTime1.Value.ToShortDateString();
                            endTime1Str = endTime1.Value.ToLongTimeString();
                        }
                        sw.WriteLine("End_Date\t{0}\t\t", endDate);
                        sw.WriteLine("End_Time\t{0}\t\t", endTime1Str);
                        // Duration and CompDuration both print the discharge time as H:MM:SS;
                        // dischTime cannot be null here because a null value already threw.
                        sw.WriteLine("Duration\t{0}\t\t", dischTime == null ? string.Empty : string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}:{1:D2}:{2:D2}", dischTime.Value.Hours, dischTime.Value.Minutes, dischTime.Value.Seconds));
                        TimeSpan? nomDur = (TimeSpan?)((Evlevex.NamedField)TestSource.TestSetup)["Nominal_Duration"];
                        var timeNom = nomDur == null ? string.Empty : string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}:{1:D2}", nomDur.Value.Hours, nomDur.Value.Minutes);
                        sw.WriteLine("Nominal_Time\t{0}\t\t", timeNom);
                        sw.WriteLine("CompDuration\t{0}\t\t", dischTime == null ? string.Empty : string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}:{1:D2}:{2:D2}", dischTime.Value.Hours, dischTime.Value.Minutes, dischTime.Value.Seconds));
                        TimeSpan? compDur = (TimeSpan?)((Evlevex.NamedField)TestSource.TestSetup)["Compensated_Duration"];
                        var twinCompTime = compDur == null ? string.Empty : string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}:{1:D2}", compDur.Value.Hours, compDur.Value.Minutes);
                        sw.WriteLine("Compensated_Time\t{0}\t\t", twinCompTime);
                        double? endVoltage = (double?)((Evlevex.NamedField)TestSource.Results)["EndVoltage"];
                        // End voltage, capacity and temperature carry their units in the cell
                        // text; temperature rounds to whole degrees, so 21.6 prints as 22 C.
                        sw.WriteLine("END_VOLTAGE\t{0}\t\t", endVoltage == null ? string.Empty : Math.Round((double)endVoltage, 2).ToString(System.Globalization.CultureInfo.InvariantCulture) + " V");
                        double? capacity = (double?)((Evlevex.NamedField)TestSource.Results)["MeasuredCapacity"];
                        sw.WriteLine("END_CAPACITY\t{0}\t\t", capacity == null ? string.Empty : Math.Round((double)capacity, 1).ToString(System.Globalization.CultureInfo.InvariantCulture) + " Ah");
                        double? temp = (double?)((Evlevex.NamedField)TestSource.Results)["Temperature"];
                        sw.WriteLine("TEMPERATURE\t{0}\t\t", temp == null ? string.Empty : Math.Round((double)temp).ToString(System.Globalization.CultureInfo.InvariantCulture) + " C");
                        sw.WriteLine("21\t\t\t");
                        sw.WriteLine("Item18\t{0}\t\t", ((string)((Evlevex.NamedField)TestSource.Results)["Comments"]) ?? string.Empty);
                        sw.WriteLine("ENDREPORT\t");
                        // The cell warning flag becomes 1 or 0, and its value prints with two
                        // decimals or stays empty.
                        string hasLimitNo = warnableCellCnt ? "1" : "0";
                        string narningCellCnt = warnCellCnt == null ? string.Empty : string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00}", warnCellCnt);
                        #endregion RPT

                        #region Write report

                        // The XML-like block is appended after ENDREPORT in the same file; values
                        // are concatenated as plain text, and the end date and time elements are
                        // written empty.
                        sw.WriteLine("<EltatixWinFile>");
                        sw.WriteLine(" <FileVersion>1.0</FileVersion>");
                        sw.WriteLine(" <GeneralTestData>");
                        sw.WriteLine("  <NominalTime>" + timeNom + "</NominalTime>");
                        sw.WriteLine("  <Temperature>" + (temp == null ? string.Empty : Math.Round((double)temp).ToString(System.Globalization.CultureInfo.InvariantCulture) + " C") + "</Temperature>");
                        sw.WriteLine(" </GeneralTestData>");
                        sw.WriteLine(" <TestTime>");
                        sw.WriteLine("  <TestStartDate>" + startDate + "</TestStartDate>");
                        sw.WriteLine("  <TestStartTime>" + startTimeStr + "</TestStartTime>");
                        sw.WriteLine("  <TestEndDate></TestEndDate>");
                        sw.WriteLine("  <TestEndTime></TestEndTime>");
                        sw.WriteLine(" </TestTime>");
                        sw.WriteLine(" <BatteryCellLimits>");
                        sw.WriteLine("  <CellWarningLevelCheckBox>" + hasLimitNo + "</CellWarningLevelCheckBox>");
                        sw.WriteLine("  <CellWarningLevelEdit>" + narningCellCnt + "</CellWarningLevelEdit>");
                        sw.WriteLine("  <CellEndVoltageEdit></CellEndVoltageEdit>");
                        sw.WriteLine(" </BatteryCellLimits>");
                        sw.WriteLine("</EltatixWinFile>");

                        // Flushed and closed before OK is set; the dispose at the end of the using
                        // block then acts on an already closed writer.
                        sw.Flush();
                        sw.Close();

                        #endregion xml report

                        result = EltatixStorage.TWINEXPORT_RES.OK;
                    }
                    catch (Exception)
                    {
                        // Any write error closes and deletes the partial main file and returns
                        // FAILED without a log entry.
                        RemoveFile(sw, fileName);
                        result = EltatixStorage.TWINEXPORT_RES.FAILED;
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached by the InvalidDataException cases above and by failures before or while
                // opening the file; these are logged.
                Logg(Evlevex.Logger.LogLevel.ERROR, "ExportMainToTxt", ex);
                result = EltatixStorage.TWINEXPORT_RES.FAILED;
            }
            return result;
        }

        /// <summary>
        /// Resamples each named series onto a grid from 0 s in steps of resolution seconds up to
        /// the discharge time, holding for each row the last sample at or before the row time, or
        /// the first sample for row 0. A sample past the discharge time ends the table after the
        /// current row. Returns null with result CANCELED on cancel, otherwise the rows with result
        /// OK.
        /// </summary>
        private List<SampleDataRow> GetFilteredSampleDataTable(ref EltatixStorage.TWINEXPORT_RES result, TimeSpan? dischTime, LogicPart.Model.TimeSeriesBindingList timeSerieList, List<string> quantities, double resolution)
        {
            List<SampleDataRow> Series = new List<SampleDataRow>();

            bool end = false;
            double timeNow = 0;
            int quantitiesCount = quantities.Count;

            // start is the discharge time in seconds and acts as the end of the grid; dischTime
            // must not be null.
            double start = dischTime.Value.TotalSeconds;
            int done;
            int prevDone = -1;

            int currentSample;
            // Dictionary<string, int> for holding indexes corresponding to the last sample in the last row
            Dictionary<string, int> colIndxDict = new Dictionary<string, int>();
            foreach (var x in quantities)
                colIndxDict.Add(x, 0);

            result = EltatixStorage.TWINEXPORT_RES.FAILED;

            while (!end)
            {
                if (TWinExportCanceled)
                {
                    result = EltatixStorage.TWINEXPORT_RES.CANCELED;
                    return null;
                }

                SampleDataRow newRow = new SampleDataRow(quantities);  // new row which will hold all samples from all quantities
                #region Calculate new row values from the sample list
                newRow.Time = TimeSpan.FromSeconds(timeNow);
                for (int u = 0; u < quantitiesCount; u++)
                {
                    string serieName = quantities[u];
                    // Each series resumes from the index saved by the previous row, so the samples
                    // are scanned forward once instead of from the start for every row.
                    currentSample = colIndxDict[serieName];
                    int s;
                    int sampleCount;
                    for (s = currentSample; s < (sampleCount = timeSerieList[serieName].SampleList.Count); s++)
                    {
                        if (TWinExportCanceled)
                        {
                            result = EltatixStorage.TWINEXPORT_RES.CANCELED;
                            return null;
                        }

                        LogicPart.Model.Sample nextSample = timeSerieList[serieName].SampleList[s];

                        // A sample past the discharge time ends the table after this row; the row
                        // holds the sample before it, or keeps 0.0 when that is the first sample.
                        if (nextSample.TimeElapsed.TotalSeconds > start)
                        {
                            if (s != 0)
                                newRow.RowValues[u] = timeSerieList[serieName].SampleList[s - 1].Data;
                            end = true;
                            break;
                        }
                        else
                        {
                            // Row 0 takes each series' first sample whatever its time and leaves
                            // the resume index at 0.
                            if (timeNow == 0)
                            {
                                newRow.RowValues[u] = timeSerieList[serieName].SampleList[0].Data;
                                break;
                            }
                            else
                            {
                                // Holds the last value: with samples at 0, 5 and 12 s and a 10 s
                                // step, row 10 s finds 12 s past it, takes the 5 s sample and
                                // saves index 2, and row 20 s resumes at the 12 s sample.
                                if (nextSample.TimeElapsed.TotalSeconds > timeNow && s != 0)
                                {
                                    newRow.RowValues[u] = timeSerieList[serieName].SampleList[s - 1].Data;
                                    colIndxDict[serieName] = s;
                                    break;
                                }
                                // When the scan reaches the last sample without passing timeNow,
                                // that sample is held for this row, and later rows resume from it.
                                if (s == sampleCount - 1)
                                {
                                    newRow.RowValues[u] = timeSerieList[serieName].SampleList.Last().Data;
                                    colIndxDict[serieName] = s;
                                    break;
                                }
                            }
                        }
                    }
                }
                #endregion

                Series.Add(newRow);
                // A resolution of 0 or less cannot advance timeNow, so the table then ends after
                // the first row. For example, a step of 10 s over a 3600 s discharge gives 361
                // rows, from 0 through 3600.
                timeNow += resolution;
                // Progress is the next grid time as a percentage of the discharge time.
                done = (int)Math.Round((double)timeNow / (double)start * 100);
                if (done != prevDone)
                {
                    OnExportTWinNotifyProgress(done, "Filtering"); ;
                }
                prevDone = done;
                if (timeNow > start || resolution <= 0)
                    end = true;
            }
            result = EltatixStorage.TWINEXPORT_RES.OK;
            return Series;
        }

        /// <summary>
        /// Resolves a path and makes sure the file exists: with no filePath it places fileName in
        /// the executing assembly's directory, otherwise it uses filePath and ignores fileName.
        /// Returns false only when the directory cannot be created; other I/O errors propagate.
        /// </summary>
        private bool PrepareFile(string fileName, string filePath, out string appFilePath)
        {
            bool Result = false;
            string dir = string.Empty;
            if (filePath == null || filePath == string.Empty)
            {
                // CodeBase is a file URI, so outside Windows CE the combined text is converted
                // with Uri.LocalPath; on Windows CE it is used as is.
                dir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\";
                appFilePath = Environment.OSVersion.Platform == PlatformID.WinCE
                    ? dir + fileName
                    : new System.Uri(dir + fileName).LocalPath;
            }
            else
            {
                appFilePath = Environment.OSVersion.Platform == PlatformID.WinCE
                    ? filePath
                    : new System.Uri(filePath).LocalPath;
            }
            if (!System.IO.File.Exists(appFilePath))
            {
                if (!CheckDirectory(appFilePath))
                    return Result;
                // Opening and at once closing the stream creates the file empty.
                System.IO.FileStream fs = new System.IO.FileStream(appFilePath, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);
                fs.Close();
            }
            return Result = true;
        }
        /// <summary>
        /// Treats the text before the last backslash as the directory and creates it if missing. A
        /// path without a backslash makes Substring throw, and that or any other error returns
        /// false.
        /// </summary>
        private static bool CheckDirectory(string strFilePath)
        {
            try
            {
                int lastIndex = strFilePath.Trim().LastIndexOf("\\");
                string strDirectoryName = strFilePath.Trim().Substring(0, lastIndex);
                if (!System.IO.Directory.Exists(strDirectoryName))
                {
                    System.IO.Directory.CreateDirectory(strDirectoryName);
                }
                return true;
            }
            catch { return false; }
        }
        /// <summary>
        /// Closes the writer first, when one is given, so its open handle does not block the
        /// delete; every exception is swallowed so cleanup cannot replace the caller's own result.
        /// </summary>
        private void RemoveFile(System.IO.StreamWriter sr, string fileName)
        {
            try
            {
                if (sr != null)
                {
                    sr.Flush();
                    sr.Close();
                }
                if (System.IO.File.Exists(fileName))
                {
                    System.IO.File.Delete(fileName);
                }
            }
            catch (Exception)
            { }
        }
    }
}
