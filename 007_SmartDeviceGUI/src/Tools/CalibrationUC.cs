/*
 * Runs a step-by-step calibration wizard for two CANopen nodes, as a Windows CE user control that
 * reads and writes device values through SDO uploads and downloads. Initiate detects the machine
 * type and builds an ordered list of CalibrationStep objects, SelectedStep points into that list,
 * and the Set button runs the selected step's action in _btnSet_Click. Previous and Skip move
 * between steps, and SetContactor puts the contactor into the state each target step needs. Each
 * step keeps a reference value and raw before and after readings checked against a tolerance; the
 * list is stored as text records in an info file, and each node's raw calibration table is saved
 * to and restored from binary files named by its calibration time. A 250 ms timer shows the live
 * reading for the current step, Stop raises a flag under a lock so the timer stops touching the
 * control, and ExportCalibration writes a semicolon-separated report.
 */
using Controls = SmartDeviceGUI.Controls;
using System.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.IO;
using System.Text;

namespace SmartDeviceGUI.Tools
{
    public partial class CalibrationUC : System.Windows.Forms.UserControl
    {
        #region CalibrationStep class
        public partial class CalibrationStep
        {
            /// <summary>
            /// Column separator shared by every step's Header and ToString(string) output. It is
            /// static, so once ExportCalibration sets it to a semicolon, every later report line in
            /// the process uses a semicolon too.
            /// </summary>
            public static string DividerReport = "\t";

            /// <summary>
            /// Identifies the step. Its enum name is also the record key in Serialize and
            /// DeSerialize, so renaming a member means older info files no longer match it.
            /// </summary>
            public CalibrationStepEnum Step;
            public string Description;
            public string Unit;
            /// <summary>
            /// Target CANopen node ids. Most logic reads only the first entry, while the Store,
            /// Restore and RestoreFactoryCalibration actions and the default set action loop over
            /// all of them.
            /// </summary>
            public List<NodeIdEnum> NodeId;
            /// <summary>
            /// SDO object indices used by the step. The live display and the before and after
            /// readings use only the first; the default set action writes the reference to every
            /// node and index pair.
            /// </summary>
            public List<int> SdoId;
            /// <summary>
            /// Gain range for the step. SetAmplification maps 0, 1, 10 and 100 to a node setting,
            /// and the report shows it with an x prefix, for example x10.
            /// </summary>
            public int Amp;
            /// <summary>
            /// Set from the outcome of the last Set press and shown in the performed label. It
            /// lives only in memory; Serialize does not write it.
            /// </summary>
            public bool Performed;
            /// <summary>
            /// Raw counts per display unit, usually 1000, so 4.5 V is sent as 4500. Zero hides the
            /// set box in UpdateUC and skips the live reading in the timer, and the report divides
            /// by 1 instead.
            /// </summary>
            public int Scaling;
            /// <summary>
            /// When true, a successful Set moves to the next step automatically. Stop is the only
            /// step in the list built with false.
            /// </summary>
            public bool SelectNext;
            public string ButtonText;
            /// <summary>
            /// Contactor state that SetContactor enforces when this step is reached by Previous,
            /// Skip or the automatic advance after Set.
            /// </summary>
            public bool ContactorClosed;
            /// <summary>
            /// RefValue, Before and After are raw device counts, already multiplied by Scaling.
            /// RefValue comes from the operator entry; Before and After are read from the first SDO
            /// before and after the write.
            /// </summary>
            public int RefValue;
            public int Before;
            public int After;
            /// <summary>
            /// Extra tolerance in raw counts, added by Evaluate to half a percent of RefValue. The
            /// negative-range steps use Int32.MaxValue here, which makes their check pass for
            /// practically any reading.
            /// </summary>
            public int AllowedDiff;

            /// <summary>
            /// Stays at default(DateTime) until a Set succeeds. ToString and ToString(string) treat
            /// that default as not performed, and Clear resets it.
            /// </summary>
            public DateTime Timestamp;

            /// <summary>
            /// Single-node form: wraps the node in a one-element list and forwards to the main
            /// constructor.
            /// </summary>
            public CalibrationStep(CalibrationStepEnum step, string desc, NodeIdEnum nodeId, List<int> sdoId, int amp, int scale, bool selectNext, string buttonText, bool contactorClosed, string unit, int allowedDiff)
                : this(step, desc, new List<NodeIdEnum> { nodeId }, sdoId, amp, scale, selectNext, buttonText, contactorClosed, unit, allowedDiff)
            { }

            /// <summary>
            /// Single-node, single-index form: wraps the index in a list and passes on through the
            /// single-node overload.
            /// </summary>
            public CalibrationStep(CalibrationStepEnum step, string desc, NodeIdEnum nodeId, int sdoId, int amp, int scale, bool selectNext, string buttonText, bool contactorClosed, string unit, int allowedDiff)
                : this(step, desc, nodeId, new List<int> { sdoId }, amp, scale, selectNext, buttonText, contactorClosed, unit, allowedDiff)
            { }

            /// <summary>
            /// Keeps the given lists by reference and starts unperformed with a default timestamp.
            /// RefValue, Before and After stay at zero.
            /// </summary>
            public CalibrationStep(CalibrationStepEnum step, string desc, List<NodeIdEnum> nodeId, List<int> sdoId, int amp, int scale, bool selectNext, string buttonText, bool contactorClosed, string unit, int allowedDiff)
            {
                Step = step;
                Description = desc;
                NodeId = nodeId;
                SdoId = sdoId;
                Amp = amp;
                Scaling = scale;
                Performed = false;
                SelectNext = selectNext;
                ButtonText = buttonText;
                ContactorClosed = contactorClosed;
                Unit = unit;
                Timestamp = new DateTime();
                AllowedDiff = allowedDiff;
            }

            /// <summary>
            /// Builds one record of five semicolon-terminated fields: step name, timestamp as
            /// yyyy-MM-dd HH-mm-ss, RefValue, Before and After, for example
            /// Vint1;&lt;timestamp&gt;;1000;998;1000; and Load expects exactly this layout.
            /// </summary>
            public string Serialize()
            {
                string retVal = string.Empty;

                retVal += Step + ";";
                // Uses dashes instead of colons in the time part. DeSerialize parses the same
                // pattern with the invariant culture, so the two must change together.
                retVal += Timestamp.ToString("yyyy-MM-dd HH-mm-ss") + ";";
                retVal += RefValue.ToString() + ";";
                retVal += Before.ToString() + ";";
                retVal += After.ToString() + ";";

                return retVal;
            }

            /// <summary>
            /// Resets the measured data so the step counts as not performed again. Performed, the
            /// description and the setup fields are kept.
            /// </summary>
            public void Clear()
            {
                Timestamp = new DateTime();
                RefValue = 0;
                Before = 0;
                After = 0;
            }

            /// <summary>
            /// Fills this step from one Serialize record only if its first field equals this step's
            /// name, returning false otherwise. Load offers every line to every step and relies on
            /// this check to route records. A matching line with too few or malformed fields
            /// throws, and Load catches and logs it.
            /// </summary>
            public bool DeSerialize(string str)
            {
                // The trailing separator from Serialize yields a sixth, empty field, which is not
                // read.
                string[] data = str.Split(';');

                // Records match by name, not by their position in the file, so their order in the
                // file does not matter.
                if (Step.ToString() != data[0])
                {
                    return false;
                }

                // The invariant culture keeps device locale settings from changing how the stored
                // timestamp is parsed.
                Timestamp = DateTime.ParseExact(data[1], "yyyy-MM-dd HH-mm-ss", System.Globalization.CultureInfo.InvariantCulture);
                RefValue = int.Parse(data[2]);
                Before = int.Parse(data[3]);
                After = int.Parse(data[4]);

                return true;
            }

            /// <summary>
            /// Produces one fixed-width summary line: the step name padded with spaces to 26
            /// characters, then the not-performed or performed text. For performed steps with a
            /// nonzero Scaling, it also adds the scaled Before and After values with unit and
            /// timestamp.
            /// </summary>
            public override string ToString()
            {
                string retVal = "";

                retVal = Step.ToString();
                // Pads to a 26-character column: Vint1 gets 21 spaces, and a name of 26 characters
                // or more gets none.
                while (retVal.Length < 26) { retVal += " "; }

                if (Timestamp == new DateTime())
                {
                    retVal += CAL_NOTPERFORMED;
                }
                else
                {
                    retVal += CAL_PERFORMED;
                    // PrepCint and CheckVcM are left out because neither takes Before or After
                    // readings. Values are shown scaled, so Before 4987 with Scaling 1000 prints
                    // 4.987.
                    if (Scaling != 0 && Step != CalibrationStepEnum.PrepCint && Step != CalibrationStepEnum.CheckVcM)
                    {
                        string str;
                        str = CAL_BEFORE + ": " + (Before / (double)Scaling).ToString() + " " + Unit;
                        // Pads the before part until, not counting the label text, it is at least
                        // 18 characters wide, which lines up the Measured part across rows.
                        while (str.Length - CAL_BEFORE.Length < 18) { str += " "; }
                        str += CAL_AFTER + ": " + (After / (double)Scaling).ToString() + " " + Unit;
                        str += " " + Timestamp.ToString("yyyy-MM-dd HH:mm:ss");
                        retVal += ", " + str;
                    }
                }
                return retVal;
            }

            /// <summary>
            /// Column titles for the exported report, in the same order ToString(string) writes its
            /// cells. The leading divider leaves the first column, which holds the group label,
            /// untitled.
            /// </summary>
            public static string Header()
            {
                string retVal = "";

                retVal += DividerReport;
                retVal += "Range" + DividerReport;
                retVal += "R. Value" + DividerReport;
                retVal += "Before" + DividerReport;
                retVal += "After" + DividerReport;
                retVal += "Low Limit" + DividerReport;
                retVal += "High Limit" + DividerReport;
                retVal += "Status" + DividerReport;
                retVal += "Calib Date";
                return retVal;
            }

            /// <summary>
            /// Builds one report row: the group label with unit (or an empty cell when stepDesc is
            /// empty), then x plus Amp. Performed steps also get the scaled reference, before and
            /// after, low and high limit, Pass or Fail from Evaluate, and the timestamp.
            /// </summary>
            public string ToString(string stepDesc)
            {
                string retVal = "";

                // A Scaling of zero would make every division infinite, so such steps are reported
                // in raw counts.
                int scale = Scaling != 0 ? Scaling : 1;
                retVal += (stepDesc.Length > 0 ? (stepDesc + " " + Unit) : "") + DividerReport;
                retVal += "x" + Amp + DividerReport;

                if (Timestamp != new DateTime())
                {
                    retVal += ((float)RefValue / (float)scale).ToString("0.000") + DividerReport;
                    retVal += ((float)Before / (float)scale).ToString("0.000") + DividerReport;
                    retVal += ((float)After / (float)scale).ToString("0.000") + DividerReport;

                    // The limits use the same tolerance as Evaluate. With RefValue 250000, Scaling
                    // 1000 and AllowedDiff 100, the band is 250000 × 0.005 + 100 = 1350 counts,
                    // printed as 248.650 and 251.350.
                    retVal += (((float)RefValue - ((RefValue * 0.005) + AllowedDiff)) / scale).ToString("0.000") + DividerReport;
                    retVal += (((float)RefValue + ((RefValue * 0.005) + AllowedDiff)) / scale).ToString("0.000") + DividerReport;
                    // Status reruns Evaluate, so the report judges a row with the same band the
                    // Set action used.
                    retVal += (Evaluate() ? "Pass" : "Fail") + DividerReport;
                    retVal += Timestamp.ToString("yyyy-MM-dd HH:mm:ss");
                }
                return retVal;
            }

            /// <summary>
            /// Passes when the read-back After lies within half a percent of RefValue plus
            /// AllowedDiff counts. For RefValue 4987 and AllowedDiff 100 the band is 24.935 + 100 =
            /// 124.935, so After 4870 passes (difference 117) and After 4860 fails (difference
            /// 127).
            /// </summary>
            public bool Evaluate()
            {
                return (Math.Abs(RefValue - After) <= ((RefValue * 0.005) + AllowedDiff));
            }
        }
        #endregion

        /// <summary>
        /// Passes every default UI string by reference with its key to the localizer, then rebuilds
        /// StepText. It must run before ExportCalibration, which walks StepText. Step descriptions
        /// are copied into the steps when PopulateCalibrationSteps runs, so they keep whatever text
        /// was current at Initiate.
        /// </summary>
        public static void Localize(Localization.Localizer lng)
        {
            lng.SetText("CAL_START_CALIBRATION_DESC", ref CAL_START_CALIBRATION_DESC);
            lng.SetText("CAL_VC_ZERO_DESC", ref CAL_VC_ZERO_DESC);
            lng.SetText("CAL_VCM_DESC", ref CAL_VCM_DESC);
            lng.SetText("CAL_VINT1_DESC", ref CAL_VINT1_DESC);
            lng.SetText("CAL_VINT10_DESC", ref CAL_VINT10_DESC);
            lng.SetText("CAL_VINT100_DESC", ref CAL_VINT100_DESC);
            lng.SetText("CAL_CINT_PREP_DESC_930", ref CAL_CINT_PREP_DESC_930);
            lng.SetText("CAL_CINT_PREP_DESC_910", ref CAL_CINT_PREP_DESC_910);
            lng.SetText("CAL_CINT_DESC", ref CAL_CINT_DESC);
            lng.SetText("CAL_CINT_STOP_DESC", ref CAL_CINT_STOP_DESC);
            lng.SetText("CAL_CEXT1_DESC", ref CAL_CEXT1_DESC);
            lng.SetText("CAL_NEGCEXT1_DESC", ref CAL_NEGCEXT1_DESC);
            lng.SetText("CAL_CEXT10_DESC", ref CAL_CEXT10_DESC);
            lng.SetText("CAL_NEGCEXT10_DESC", ref CAL_NEGCEXT10_DESC);
            lng.SetText("CAL_CEXT100_DESC", ref CAL_CEXT100_DESC);
            lng.SetText("CAL_NEGCEXT100_DESC", ref CAL_NEGCEXT100_DESC);
            lng.SetText("CAL_VEXT1_DESC", ref CAL_VEXT1_DESC);
            lng.SetText("CAL_NEGVEXT1_DESC", ref CAL_NEGVEXT1_DESC);
            lng.SetText("CAL_VEXT10_DESC", ref CAL_VEXT10_DESC);
            lng.SetText("CAL_NEGVEXT10_DESC", ref CAL_NEGVEXT10_DESC);
            lng.SetText("CAL_VEXT100_DESC", ref CAL_VEXT100_DESC);
            lng.SetText("CAL_NEGVEXT100_DESC", ref CAL_NEGVEXT100_DESC);
            lng.SetText("CAL_STORE_DESC", ref CAL_STORE_DESC);
            lng.SetText("CAL_FAN_DESC", ref CAL_FAN_DESC);
            lng.SetText("CAL_STOP_DESC", ref CAL_STOP_DESC);
            lng.SetText("CAL_DISC_CALDATE", ref CAL_DISC_CALDATE);

            lng.SetText("CAL_START", ref CAL_START);
            lng.SetText("CAL_STOP", ref CAL_STOP);
            lng.SetText("CAL_SET", ref CAL_SET);
            lng.SetText("CAL_START_CONST_I", ref CAL_START_CONST_I);
            lng.SetText("CAL_STORE", ref CAL_STORE);
            lng.SetText("CAL_RESTORE", ref CAL_RESTORE);
            lng.SetText("CAL_RUN_FAN_CALIB", ref CAL_RUN_FAN_CALIB);
            lng.SetText("CAL_CALIBRATING_FAN_MSG", ref CAL_CALIBRATING_FAN_MSG);
            lng.SetText("CAL_PERFORMED", ref CAL_PERFORMED);
            lng.SetText("CAL_EXPORT", ref CAL_EXPORT);
            lng.SetText("CAL_EXPORT_DESC", ref CAL_EXPORT_DESC);
            lng.SetText("CAL_NOTPERFORMED", ref CAL_NOTPERFORMED);
            lng.SetText("CAL_BEFORE", ref CAL_BEFORE);
            lng.SetText("CAL_AFTER", ref CAL_AFTER);
            lng.SetText("CAL_CALDATE_INVALID", ref CAL_CALDATE_INVALID);
            lng.SetText("CAL_WAIT_FOR_FANS_UP", ref CAL_WAIT_FOR_FANS_UP);
            lng.SetText("CAL_WAIT_FOR_FANS_DOWN", ref CAL_WAIT_FOR_FANS_DOWN);
            lng.SetText("CAL_UNIT_V", ref CAL_UNIT_V);
            lng.SetText("CAL_UNIT_mV", ref CAL_UNIT_mV);
            lng.SetText("CAL_UNIT_A", ref CAL_UNIT_A);
            lng.SetText("CAL_REPORT_HEADER", ref CAL_REPORT_HEADER);

            lng.SetText("CAL_OLD_VALUE", ref CAL_OLD_VALUE);
            lng.SetText("CAL_NEXT", ref CAL_NEXT);
            lng.SetText("CAL_PREVIOUS", ref CAL_PREVIOUS);

            lng.SetText("CAL_SAVE_FACTORY_DESC", ref CAL_SAVE_FACTORY_DESC);
            lng.SetText("CAL_RESTORE_FACTORY_DESC", ref CAL_RESTORE_FACTORY_DESC);
            lng.SetText("CAL_SAVE_BTN_TEXT", ref CAL_SAVE_BTN_TEXT);
            lng.SetText("CAL_RESTORE_BTN_TEXT", ref CAL_RESTORE_BTN_TEXT);
            lng.SetText("CAL_RESTORE_MSG", ref CAL_RESTORE_MSG);
            lng.SetText("CAL_ERROR_SAVE", ref CAL_ERROR_SAVE);
            lng.SetText("CAL_ERROR_RESTORE", ref CAL_ERROR_RESTORE);
            lng.SetText("CAL_RESTORE_DESC", ref CAL_RESTORE_DESC);
            lng.SetText("CAL_VALIDATE_BTN_TEXT", ref CAL_VALIDATE_BTN_TEXT);
            lng.SetText("CAL_STORE_WITH_INVALID_DATA", ref CAL_STORE_WITH_INVALID_DATA);
            lng.SetText("CAL_CANNOT_CLOSE_CONTACTOR", ref CAL_CANNOT_CLOSE_CONTACTOR);
            lng.SetText("CAL_CANNOT_CLOSE_CONTACTOR_SURE", ref CAL_CANNOT_CLOSE_CONTACTOR_SURE);
            lng.SetText("CAL_COULD_NOT_CLOSE_CONTACOR", ref CAL_COULD_NOT_CLOSE_CONTACOR);
            lng.SetText("CAL_VALIDATION_OK", ref CAL_VALIDATION_OK);
            lng.SetText("CAL_VALIDATION_NOK", ref CAL_VALIDATION_NOK);
            lng.SetText("CAL_EMPTY_CAPACITORS", ref CAL_EMPTY_CAPACITORS);
            lng.SetText("CAL_EMPTY_CAP_MSG", ref CAL_EMPTY_CAP_MSG);
            lng.SetText("CAL_P4_WARNING", ref CAL_P4_WARNING);
            lng.SetText("CAL_TESTED_BY", ref CAL_TESTED_BY);
            lng.SetText("CAL_APPROVED_BY", ref CAL_APPROVED_BY);

            lng.SetText("CAL_CHECK_VCM_DESC_STEP1", ref CAL_CHECK_VCM_DESC_STEP1);
            lng.SetText("CAL_CHECK_VCM_DESC_STEP2", ref CAL_CHECK_VCM_DESC_STEP2);
            lng.SetText("CAL_CHECK_VCM_DESC_STEP3", ref CAL_CHECK_VCM_DESC_STEP3);
            lng.SetText("CAL_CHECK_VCM_BTN", ref CAL_CHECK_VCM_BTN);
            lng.SetText("CAL_CHECK_VCM_OK", ref CAL_CHECK_VCM_OK);
            lng.SetText("CAL_CHECK_VCM_NOK", ref CAL_CHECK_VCM_NOK);
            lng.SetText("CAL_CHECK_VCM_DESC_P4", ref CAL_CHECK_VCM_DESC_P4);

            lng.SetText("CAL_STORING_CALIBDATA", ref CAL_STORING_CALIBDATA);

            lng.SetText("CAL_SELECT_CALIBRATION_DATA", ref CAL_SELECT_CALIBRATION_DATA);
            lng.SetText("CAL_CALIBRATION_FILES", ref CAL_CALIBRATION_FILES);

            // Only these ten steps appear in the exported report, each with a group label. The x10
            // and x100 ranges get an empty label so only the first row of each group names it, and
            // the negative ranges are not listed.
            StepText = new Dictionary<CalibrationStepEnum, string>();
            AddStepText(lng, CalibrationStepEnum.Cint, "Internal Current");
            AddStepText(lng, CalibrationStepEnum.Vint1, "Internal Voltage");
            AddStepText(lng, CalibrationStepEnum.Vint10, "");
            AddStepText(lng, CalibrationStepEnum.Vint100, "");
            AddStepText(lng, CalibrationStepEnum.Vext1, "Voltage Sense");
            AddStepText(lng, CalibrationStepEnum.Vext10, "");
            AddStepText(lng, CalibrationStepEnum.Vext100, "");
            AddStepText(lng, CalibrationStepEnum.Cext1, "External Current");
            AddStepText(lng, CalibrationStepEnum.Cext10, "");
            AddStepText(lng, CalibrationStepEnum.Cext100, "");
        }



        /// <summary>
        /// Looks up the label under User_Calibration_ followed by the step name, for example
        /// User_Calibration_Cint, passing the English text with the key. Dictionary.Add throws if a
        /// step is added twice; Localize avoids this by creating a fresh dictionary first.
        /// </summary>
        private static void AddStepText(Localization.Localizer lng, CalibrationStepEnum step, string text)
        {
            StepText.Add(
                step,
                lng.GetText("User_Calibration_" + step, text));
        }

        /// <summary>
        /// Step identities. Their names double as record keys in the info file, as text in the set
        /// box header and result message, and as localization key suffixes, so renaming one affects
        /// all of these.
        /// </summary>
        public enum CalibrationStepEnum
        {
            Start,
            Vint1,
            Vint10,
            Vint100,
            PrepCint,
            Cint,
            StopCint,
            Vcm,
            VC0,
            Vext1,
            NegVext1,
            Vext10,
            NegVext10,
            Vext100,
            NegVext100,
            Cext1,
            NegCext1,
            Cext10,
            NegCext10,
            Cext100,
            NegCext100,
            Store,
            Restore,
            CalibFans,
            Stop,
            ExportResult,
            GetFactoryCalibration,
            RestoreFactoryCalibration,
            Validate,
            EmptyCapacitors,
            CheckVcM
        }

        /// <summary>
        /// Node ids of the two calibrated nodes. The value is cast to int for every SDO call, and
        /// the member name becomes the file extension of saved calibration tables, for example
        /// .Disc.
        /// </summary>
        public enum NodeIdEnum
        {
            None = 0,
            Disc = 65,
            PFV = 116
        }

        /// <summary>
        /// Prefix of the per-node calibration table files. SaveFactory appends a yyyyMMdd-HHmmss
        /// stamp and the node name; RestoreFactoryCalibration swaps this prefix for the info file
        /// prefix to find the matching step record file.
        /// </summary>
        private static string CalibrationDataFilename = @"\SDMemory\Storage\Cal_";
        /// <summary>
        /// Current step record file, written by Save and read by Load. Store also writes a copy
        /// with the calibration stamp inserted before .txt, for example
        /// CalibInfo.&lt;stamp&gt;.txt.
        /// </summary>
        private static string CalibrationInfoFilename = @"\SDMemory\Storage\CalibInfo.txt";


        //Texts
        private static string CAL_START_CALIBRATION_DESC = "Start calibration\r\nWill not be able to exit calibration without performing the Stop step.\r\nDISCONNECT cables from battery conectors BEFORE pressing Start\r\n";
        private static string CAL_VC_ZERO_DESC = "Zero voltage, short circuit battery connectors and press set button";
        private static string CAL_VCM_DESC = "Capacitor voltage, apply large voltage to battery connectors (250-300V), enter the meassured value and press Set";
        private static string CAL_VINT1_DESC = "Battery voltage, apply large voltage to battery connectors (250-300V), enter the meassured value and press Set";
        private static string CAL_VINT10_DESC = "Battery voltage, apply voltage to battery connectors (40-50V), enter the meassured value and press Set";
        private static string CAL_VINT100_DESC = "Battery voltage, apply voltage to battery connectors (4-5V), enter the meassured value and press Set";
        private static string CAL_CINT_PREP_DESC_930 = "Prepare Internal current calibration, connect a powersource and set desired current (100-200A)";
        private static string CAL_CINT_PREP_DESC_910 = "Prepare Internal current calibration, connect a powersource and set desired current (100-109A)";
        private static string CAL_CINT_DESC = "Internal current, set meassured current";
        private static string CAL_CINT_STOP_DESC = "Internal current, stop constant current discharge";
        private static string CAL_CEXT1_DESC = "External current, apply 800mV to 1000mV to I EXT, enter the meassured value in mV and press Set";
        private static string CAL_NEGCEXT1_DESC = "External current, apply -800mV to -1000mV to I EXT, enter the meassured value in mV and press Set\r\nNOTE: value should be negative";
        private static string CAL_CEXT10_DESC = "External current, apply 80mV to 100mV to I EXT, enter the meassured value in mV and press Set";
        private static string CAL_NEGCEXT10_DESC = "External current, apply -80mV to -100mV to I EXT, enter the meassured value in mV and press Set\r\nNOTE: value should be negative";
        private static string CAL_CEXT100_DESC = "External current, apply 8mV to 10mV to I EXT, enter the meassured value in mV and press Set";
        private static string CAL_NEGCEXT100_DESC = "External current, apply -8mV to -10mV to I EXT, enter the meassured value in mV and press Set\r\nNOTE: value should be negative";
        private static string CAL_VEXT1_DESC = "Voltage Sens, apply 250V to 300V to VOLTAGE SENSE, enter the messured value and press Set";
        private static string CAL_NEGVEXT1_DESC = "Voltage Sens, apply -250V to -300V to VOLTAGE SENSE, enter the messured value and press Set\r\nNOTE: value should be negative";
        private static string CAL_VEXT10_DESC = "Voltage Sens, apply 40V to 60V to VOLTAGE SENSE, enter the messured value and press Set";
        private static string CAL_NEGVEXT10_DESC = "Voltage Sens, apply -40V to -60V to VOLTAGE SENSE, enter the messured value and press Set\r\nNOTE: value should be negative";
        private static string CAL_VEXT100_DESC = "Voltage Sens, apply 4V to 6V to VOLTAGE SENSE, enter the messured value and press Set";
        private static string CAL_NEGVEXT100_DESC = "Voltage Sens, apply -4V to -6V to VOLTAGE SENSE, enter the messured value and press Set\r\nNOTE: value should be negative";
        private static string CAL_STORE_DESC = "Store calibration data";
        private static string CAL_RESTORE_DESC = "Restore default calibration data, will probably be invalid";
        private static string CAL_FAN_DESC = "Calibrate fans";
        private static string CAL_STOP_DESC = "Stop calibration, if calibration has failed, please restart machine";
        private static string CAL_EXPORT_DESC = "Export calibration result";
        private static string CAL_DISC_CALDATE = "Calibration date/time:";

        private static string CAL_START = "Start";
        private static string CAL_STOP = "Stop";
        private static string CAL_SET = "Set";
        private static string CAL_START_CONST_I = "Start Const I";
        private static string CAL_STORE = "Store";
        private static string CAL_RESTORE = "Restore";
        private static string CAL_RUN_FAN_CALIB = "Run Fan Calib";
        private static string CAL_CALIBRATING_FAN_MSG = "Recalibrating Fans, will beep";
        private static string CAL_PERFORMED = "Performed";
        private static string CAL_EXPORT = "Export";
        private static string CAL_NOTPERFORMED = "Not performed";
        private static string CAL_BEFORE = "Before";
        private static string CAL_AFTER = "Measured";
        private static string CAL_CALDATE_INVALID = "Calibration date not set";
        private static string CAL_WAIT_FOR_FANS_UP = "Waiting for fans to spin up (2s)";
        private static string CAL_WAIT_FOR_FANS_DOWN = "Waiting for fans to spin down (10s)";
        private static string CAL_UNIT_V = "[V]";
        private static string CAL_UNIT_mV = "[mV]";
        private static string CAL_UNIT_A = "[A]";
        private static string CAL_REPORT_HEADER = "Calibration Report";
        private static string CAL_OLD_VALUE = "Before Calibration";
        private static string CAL_NEXT = "Skip";
        private static string CAL_PREVIOUS = "Previous";

        private static string CAL_SAVE_FACTORY_DESC = "Save the calibration data that is currently used, can be " +
            "used to restore the machine if the new calibration fails. The calibration data will be timestamped with " +
            "the calibration date.";

        private static string CAL_RESTORE_FACTORY_DESC = "Restore the previously saved calibration data. " +
            "Use this step if the calibration data currently used causes the machine to fail.\r\n" +
            "Select the desired calibration in the dialog, they have naming based on when the " +
            "calibration was performed";

        private static string CAL_SAVE_BTN_TEXT = "Save";
        private static string CAL_RESTORE_BTN_TEXT = "Restore";

        private static string CAL_RESTORE_MSG = "Restore saved calibration, will overwrite calibration currently used";
        private static string CAL_ERROR_SAVE = "Could not save the calibration";
        private static string CAL_ERROR_RESTORE = "Could not restore the calibration";

        private static string CAL_VALIDATE_BTN_TEXT = "Validate";
        private static string CAL_STORE_WITH_INVALID_DATA = "Found strange values in calibration data, store anyway? \r\n";

        private static string CAL_CANNOT_CLOSE_CONTACTOR = "Cannot close contactor, voltage difference is too large.\r\n" +
                "Do you want to FORCE it closed?\r\nMight be dangerous but neccesarry for calibration errors.\r\nSelect Yes to Force contactor close.";
        private static string CAL_CANNOT_CLOSE_CONTACTOR_SURE = "Force close the contactor?\r\nPlease do NOT touch the battery connectors and look out for sparks";
        private static string CAL_COULD_NOT_CLOSE_CONTACOR = "Could not close contactor, please retry";

        private static string CAL_VALIDATION_OK = "Calibration validation OK";
        private static string CAL_VALIDATION_NOK = "Calibration validation NOT OK, see below for description";
        private static string CAL_EMPTY_CAPACITORS = "Empty capacitor voltage\r\nCan be done to force down voltage instead of waiting for it to bleed out.\r\nPlease do not touch battery connectors, might be dangerous";
        private static string CAL_EMPTY_CAP_MSG = "Emtying capacitors";

        private static string CAL_P4_WARNING = "It looks like this machine is a P4 Demo machine\r\nP4 Demo cannot quickly bleed capacitor voltages.\r\nBecause of that take extra care when calibrating it.\r\n" +
            "The battery connectors should be meassured externally before\r\nconnecting power sources\r\nHigh Voltages could be present\r\n\r\nPlease consider returning it to supplier for recalibration";

        private static string CAL_TESTED_BY = "Tested by:";
        private static string CAL_APPROVED_BY = "Approved by:";

        private static string CAL_CHECK_VCM_DESC_STEP1 = "Check VcM internal discharge\r\nConnect a voltage of more than 40V over battery connectors and press Button";
        private static string CAL_CHECK_VCM_DESC_STEP2 = "Please disconnect the voltage source from battery connectors and press OK";
        private static string CAL_CHECK_VCM_DESC_STEP3 = "Waiting for voltage over capacitors to go down";
        private static string CAL_CHECK_VCM_DESC_P4 = "This test will not work on P4 and P4D machines, do you want to try anyway?";

        private static string CAL_CHECK_VCM_BTN = "Check VcM";
        private static string CAL_CHECK_VCM_OK = "VcM Voltage lowered enough, test OK";
        private static string CAL_CHECK_VCM_NOK = "VcM Voltage not lowered enough, test NOT OK\r\nMachine can be dangerous!\r\nDisconnect, Power OFF and leave for 5 minutes before handling";

        private static string CAL_STORING_CALIBDATA = "Storing calibration data";

        private static string CAL_SELECT_CALIBRATION_DATA = "Select Calibration data";
        private static string CAL_CALIBRATION_FILES = "Calibration Files";

        #region Private members
        /// <summary>
        /// Ordered wizard steps built by PopulateCalibrationSteps. SelectedStep indexes into this
        /// list, so Initiate must fill it before UpdateUC or any button handler runs.
        /// </summary>
        List<CalibrationStep> CalibrationSteps;
        /// <summary>
        /// Last contactor state written by SetContactor, with 1 for closed and 0 for open. The
        /// value -1 means unknown, so the first SetContactor call always writes both contactor
        /// objects.
        /// </summary>
        int oldContactorValue = -1;
        /// <summary>
        /// Index of the current step. Previous and Skip wrap around the list, while the automatic
        /// advance after a successful Set stops at the last step.
        /// </summary>
        int SelectedStep;
        /*This is the lock that protects changes to this UC while closing it*/
        private object closeLock = new object();
        /*Set to true when we are closing*/
        private bool _closing = false;


        /// <summary>
        /// Optional monitor that the fan calibration step switches off before the UI thread blocks
        /// for 20 seconds.
        /// </summary>
        Evlevex.ThreadMonitor FreezeDetector;
        /// <summary>
        /// Hardware access. When it is null, every SDO write is skipped, SdoUpload returns 0 and
        /// IsSimulator reports true.
        /// </summary>
        HardwareAbstractionLayer.EltatixHal m_EltatixHal;
        /// <summary>
        /// Raised with a null sender and null arguments after the Start step succeeds; OnStop is
        /// raised the same way after the Stop step.
        /// </summary>
        public EventHandler OnStart;
        public EventHandler OnStop;
        /// <summary>
        /// Report labels per step, rebuilt by Localize. ExportCalibration walks this to decide
        /// which steps appear in the report and in which order.
        /// </summary>
        static Dictionary<CalibrationStepEnum, string> StepText;

        /// <summary>
        /// Detected in Initiate from the hardware revision string. Without hardware it stays
        /// Unknown, which gets the EmptyCapacitors steps and the CheckVcM confirmation like P4, but
        /// not the P4 warning at Start.
        /// </summary>
        MachineType machineType;
        #endregion

        #region Designer members
        private System.ComponentModel.IContainer components = null;
        private SmartDeviceGUI.Controls.SpinNumericBox _spnSetValue;
        private SmartDeviceGUI.Controls.ImageButton _btnSet;
        private System.Windows.Forms.TextBox _tbxDescription;
        private SmartDeviceGUI.Controls.ImageButton _btnPrevStep;
        private SmartDeviceGUI.Controls.ImageButton _btnNextStep;
        private SmartDeviceGUI.Controls.SpinNumericBox _spnMeasVal;
        private System.Windows.Forms.Timer _tmrUpdate;
        private System.Windows.Forms.Label _lblMeasuredValue;
        private System.Windows.Forms.Label _lblSetValue;
        private System.Windows.Forms.Label _lblPerformed;
        #endregion

        /// <summary>
        /// Machine variants. Only P5 skips the capacitor-emptying steps and the extra CheckVcM
        /// confirmation; only P4 and P4D get the warning at Start.
        /// </summary>
        public enum MachineType
        {
            Unknown,
            P4,
            P4D,
            P5
        }

        /// <summary>
        /// Closes the component for disposal
        /// It will wait for open actions to complete, close them and close the control
        /// </summary>
        public void Stop()
        {
            // Sets the closing flag under the same lock the timer handler takes. Once this
            // returns, any tick that starts afterwards exits without updating controls or reading
            // the hardware.
            lock (closeLock)
            {
                //Mark our close, no more attempts to write
                _closing = true;
            }
        }

        /// <summary>
        /// Call once after construction. It stores the hardware and freeze monitor, sets the button
        /// texts, detects the machine type and builds the step list, then shows the first step.
        /// </summary>
        public void Initiate(Evlevex.ThreadMonitor freezeDetector, HardwareAbstractionLayer.EltatixHal eltatixHal)
        {
            FreezeDetector = freezeDetector;
            m_EltatixHal = eltatixHal;
            // These labels take the static texts as they are now, so Localize must already have
            // run for them to appear translated.
            _lblMeasuredValue.Text = CAL_OLD_VALUE;
            _btnNextStep.Text = CAL_NEXT;
            _btnPrevStep.Text = CAL_PREVIOUS;

            if (m_EltatixHal != null)
            {
                // P4D is tested before P4 because SN=P4 is also a substring of SN=P4D. Any other
                // revision string, including one with no SN entry, counts as P5.
                if (m_EltatixHal.Revisions.Contains("SN=P4D"))
                {
                    machineType = MachineType.P4D;
                }
                else if (m_EltatixHal.Revisions.Contains("SN=P4"))
                {
                    machineType = MachineType.P4;
                }
                else
                {
                    machineType = MachineType.P5;
                }
            }

            // The step list depends on machineType and the license, so it is built only here,
            // after detection.
            PopulateCalibrationSteps();
            UpdateUC();
        }

        /// <summary>
        /// Builds the fixed step sequence; its order is the wizard's order. It runs: Start,
        /// restoring saved tables, zero and internal voltage ranges, capacitor voltage and checks,
        /// internal current, external current and voltage-sense ranges (negative before positive,
        /// x100 down to x1), fans, Store, Export and Stop.
        /// </summary>
        private void PopulateCalibrationSteps()
        {
            CalibrationSteps = new List<CalibrationStep>();

            CalibrationSteps.Add(new CalibrationStep(CalibrationStepEnum.Start,
                CAL_START_CALIBRATION_DESC,
                NodeIdEnum.None,
                0, 0, 0, true, CAL_START, false, "", 0));

            // Lists both nodes, so the RestoreFactoryCalibration action restores each node from
            // its own file with the same base name.
            CalibrationSteps.Add(new CalibrationStep(CalibrationStepEnum.RestoreFactoryCalibration,
                CAL_RESTORE_FACTORY_DESC,
                new List<NodeIdEnum> { NodeIdEnum.Disc, NodeIdEnum.PFV },
                new List<int> { 8112, 8112 },
                0, 0, true, CAL_RESTORE_BTN_TEXT, false, "", 0));


            // Zero step: Scaling 0 hides the set box and UpdateUC resets its value, so the default
            // action writes a reference of 0 to both listed indices of the Disc node, with the
            // contactor closed.
            CalibrationSteps.Add(new CalibrationStep(CalibrationStepEnum.VC0,
                CAL_VC_ZERO_DESC,
                NodeIdEnum.Disc,
                new List<int> { 12349, 12343 },
                0, 0, true, CAL_SET, true, "", 100));

            // The internal voltage ranges run x100, x10, x1. All share one SDO index and differ
            // only in Amp, which SetAmplification applies when the step is shown.
            CalibrationSteps.Add(new CalibrationStep(
                CalibrationStepEnum.Vint100,
                CAL_VINT100_DESC,
                NodeIdEnum.Disc,
                12344,
                100, 1000, true, CAL_SET, false, CAL_UNIT_V, 100));

            CalibrationSteps.Add(new CalibrationStep(
                CalibrationStepEnum.Vint10,
                CAL_VINT10_DESC,
                NodeIdEnum.Disc,
                12344,
                10, 1000, true, CAL_SET, false, CAL_UNIT_V, 100));

            CalibrationSteps.Add(new CalibrationStep(
                CalibrationStepEnum.Vint1,
                CAL_VINT1_DESC,
                NodeIdEnum.Disc,
                12344,
                1, 1000, true, CAL_SET, false, CAL_UNIT_V, 100));

            // Vcm is the only step SetContactor is asked to force closed, skipping the
            // voltage-difference prompts.
            CalibrationSteps.Add(new CalibrationStep(
                CalibrationStepEnum.Vcm,
                CAL_VCM_DESC,
                NodeIdEnum.Disc,
                12349,
                1, 1000, true, CAL_SET, true, CAL_UNIT_V, 1000));

            // CheckVcM uses this index only for the live reading shown by the timer. Its own
            // action compares readings taken before and after and writes no reference.
            CalibrationSteps.Add(new CalibrationStep(
                    CalibrationStepEnum.CheckVcM,
                    CAL_CHECK_VCM_DESC_STEP1,
                    NodeIdEnum.Disc,
                    12349,
                    1, 1000, true, CAL_CHECK_VCM_BTN, false, CAL_UNIT_V, 500));

            // Every type except P5, Unknown included, gets this step here and again after the
            // voltage-sense ranges. Both instances share one name, so Load fills both from the
            // same record.
            if (machineType != MachineType.P5)
            {
                CalibrationSteps.Add(new CalibrationStep(
                    CalibrationStepEnum.EmptyCapacitors,
                    CAL_EMPTY_CAPACITORS,
                    NodeIdEnum.Disc,
                    12349,
                    1, 0, true, CAL_START, false, "", 0));
            }

            // The preparation text depends on the licensed maximum current. With any other license
            // value, no PrepCint step is added and the wizard goes straight from the capacitor
            // steps to Cint.
            if (Licensing.EltatixLicense.MaxCurrent == Licensing.EltatixLicense.LOW_CURRENT)
            {
                CalibrationSteps.Add(new CalibrationStep(
                CalibrationStepEnum.PrepCint,
                CAL_CINT_PREP_DESC_910,
                NodeIdEnum.Disc,
                12301,
                1, 1000, true, CAL_START_CONST_I, false, CAL_UNIT_A, 0));
            }

            else if (Licensing.EltatixLicense.MaxCurrent == Licensing.EltatixLicense.HIGH_CURRENT)
            {
                CalibrationSteps.Add(new CalibrationStep(
                CalibrationStepEnum.PrepCint,
                CAL_CINT_PREP_DESC_930,
                NodeIdEnum.Disc,
                12301,
                1, 1000, true, CAL_START_CONST_I, false, CAL_UNIT_A, 0));
            }

            // Cint writes the measured current as the reference with the contactor closed. Like
            // PrepCint, it is exempt from the object 4133 reset in the tail of the Set handler.
            CalibrationSteps.Add(new CalibrationStep(
                CalibrationStepEnum.Cint,
                CAL_CINT_DESC,
                NodeIdEnum.Disc,
                12343,
                1, 1000, true, CAL_SET, true, CAL_UNIT_A, 100));

            // StopCint has Scaling 0, so only its Stop button shows. Pressing Skip here runs the
            // stop action instead of moving on while the device is not in Off mode.
            CalibrationSteps.Add(new CalibrationStep(
                CalibrationStepEnum.StopCint,
                CAL_CINT_STOP_DESC,
                NodeIdEnum.Disc,
                0,
                0, 0, true, CAL_STOP, true, "", 0));

            // Negative ranges come before their positive ones and use Int32.MaxValue as
            // AllowedDiff, so Evaluate passes them for practically any reading.
            CalibrationSteps.Add(new CalibrationStep(
                CalibrationStepEnum.NegCext100,
                CAL_NEGCEXT100_DESC,
                NodeIdEnum.PFV,
                12810,
                100, 1000, true, CAL_SET, false, CAL_UNIT_mV, (int)Int32.MaxValue));

            CalibrationSteps.Add(new CalibrationStep(
                CalibrationStepEnum.Cext100,
                CAL_CEXT100_DESC,
                NodeIdEnum.PFV,
                12810,
                100, 1000, true, CAL_SET, false, CAL_UNIT_mV, 100));

            CalibrationSteps.Add(new CalibrationStep(
                CalibrationStepEnum.NegCext10,
                CAL_NEGCEXT10_DESC,
                NodeIdEnum.PFV,
                12810,
                10, 1000, true, CAL_SET, false, CAL_UNIT_mV, (int)Int32.MaxValue));

            CalibrationSteps.Add(new CalibrationStep(
                CalibrationStepEnum.Cext10,
                CAL_CEXT10_DESC,
                NodeIdEnum.PFV,
                12810,
                10, 1000, true, CAL_SET, false, CAL_UNIT_mV, 100));

            CalibrationSteps.Add(new CalibrationStep(
                CalibrationStepEnum.NegCext1,
                CAL_NEGCEXT1_DESC,
                NodeIdEnum.PFV,
                12810,
                1, 1000, true, CAL_SET, false, CAL_UNIT_mV, (int)Int32.MaxValue));

            CalibrationSteps.Add(new CalibrationStep(
                CalibrationStepEnum.Cext1,
                CAL_CEXT1_DESC,
                NodeIdEnum.PFV,
                12810,
                1, 1000, true, CAL_SET, false, CAL_UNIT_mV, 100));


            // Voltage-sense ranges follow the same pattern, negative then positive and x100 down
            // to x1, on their own index of the PFV node.
            CalibrationSteps.Add(new CalibrationStep(
            CalibrationStepEnum.NegVext100,
            CAL_NEGVEXT100_DESC,
            NodeIdEnum.PFV,
            12811,
            100, 1000, true, CAL_SET, false, CAL_UNIT_V, (int)Int32.MaxValue));

            CalibrationSteps.Add(new CalibrationStep(
            CalibrationStepEnum.Vext100,
            CAL_VEXT100_DESC,
            NodeIdEnum.PFV,
            12811,
            100, 1000, true, CAL_SET, false, CAL_UNIT_V, 100));

            CalibrationSteps.Add(new CalibrationStep(
            CalibrationStepEnum.NegVext10,
            CAL_NEGVEXT10_DESC,
            NodeIdEnum.PFV,
            12811,
            10, 1000, true, CAL_SET, false, CAL_UNIT_V, (int)Int32.MaxValue));

            CalibrationSteps.Add(new CalibrationStep(
            CalibrationStepEnum.Vext10,
            CAL_VEXT10_DESC,
            NodeIdEnum.PFV,
            12811,
            10, 1000, true, CAL_SET, false, CAL_UNIT_V, 100));

            CalibrationSteps.Add(new CalibrationStep(
            CalibrationStepEnum.NegVext1,
            CAL_NEGVEXT1_DESC,
            NodeIdEnum.PFV,
            12811,
            1, 1000, true, CAL_SET, false, CAL_UNIT_V, (int)Int32.MaxValue));

            CalibrationSteps.Add(new CalibrationStep(
            CalibrationStepEnum.Vext1,
            CAL_VEXT1_DESC,
            NodeIdEnum.PFV,
            12811,
            1, 1000, true, CAL_SET, false, CAL_UNIT_V, 100));

            if (machineType != MachineType.P5)
            {
                CalibrationSteps.Add(new CalibrationStep(
                    CalibrationStepEnum.EmptyCapacitors,
                    CAL_EMPTY_CAPACITORS,
                    NodeIdEnum.Disc,
                    12349,
                    1, 0, true, CAL_START, false, "", 0));
            }

            // Fan calibration has Scaling 0, so on this step the timer hides the measured box and
            // switches itself off.
            CalibrationSteps.Add(new CalibrationStep(
            CalibrationStepEnum.CalibFans,
            CAL_FAN_DESC,
            NodeIdEnum.PFV,
            0, 0, 0, true, CAL_RUN_FAN_CALIB, false, "", 0));

            // Store lists PFV first, then Disc, with one index that the Store action writes at
            // subindex 1 on each node after setting its calibration time.
            CalibrationSteps.Add(new CalibrationStep(
                CalibrationStepEnum.Store,
                CAL_STORE_DESC,
                new List<NodeIdEnum> { NodeIdEnum.PFV, NodeIdEnum.Disc },
                new List<int> { 4112 },
                0, 0, true, CAL_STORE, false, "", 0));

            // Export uses no node. The timer shows its button only when the hard disk folder
            // exists.
            CalibrationSteps.Add(new CalibrationStep(
                CalibrationStepEnum.ExportResult,
                CAL_EXPORT_DESC,
                NodeIdEnum.None,
                0, 0, 0, true, CAL_EXPORT, false, "", 0));

            // Stop is the last step and the only one with SelectNext false. A successful Stop
            // therefore stays on the index its action set, which is the first step.
            CalibrationSteps.Add(new CalibrationStep(
                CalibrationStepEnum.Stop,
                CAL_STOP_DESC,
                NodeIdEnum.None,
                0, 0, 0, false, CAL_STOP, false, "", 0));


        }

        /// <summary>
        /// Runs the designer setup, then hides Previous and Skip. They appear only after a
        /// successful Start and hide again on Stop, so until then only the first step is reachable.
        /// </summary>
        public CalibrationUC()
        {
            InitializeComponent();
            _btnNextStep.Visible = _btnPrevStep.Visible = false;
            SelectedStep = 0;
        }

        /// <summary>
        /// Moves the contactor to the requested state and returns false only when the operator
        /// declines a prompt. In simulator mode nothing is written and the result is true.
        /// </summary>
        private bool SetContactor(bool ContactorClosed, bool force)
        {
            if (IsSimulator())
            {
                return true;
            }

            bool showErr = false;

            // Closing needs a check only when the contactor is not already known closed and the
            // capacitor voltage exceeds U by more than 30, for example VCM 280 and U 240. Object
            // 4133 of Disc is pulsed to 0 for half a second and restored before the difference is
            // read again.
            if (ContactorClosed && oldContactorValue != 1 && (m_EltatixHal.VCM - m_EltatixHal.U > 30))
            {
                int old = SdoUpload(NodeIdEnum.Disc, 4133, 0);
                SdoDownload(NodeIdEnum.Disc, 4133, 0, 0);
                // Give some time for capacitors to discharge
                Thread.Sleep(500);
                SdoDownload(NodeIdEnum.Disc, 4133, 0, old);

                // Only if the difference is still over 30 and force is false does the operator get
                // two Yes/No prompts. Declining either leaves the contactor untouched and returns
                // false.
                if (m_EltatixHal.VCM - m_EltatixHal.U > 30 && !force)
                {
                    showErr = true;
                    if (MsgBox.Show(CAL_CANNOT_CLOSE_CONTACTOR + "\r\nVcm = " + m_EltatixHal.VCM + " U = " + m_EltatixHal.U, MessageBoxIcon.Warning, MsgBox.Buttons.YesNo) == DialogResult.Yes)
                    {
                        if (MsgBox.Show(CAL_CANNOT_CLOSE_CONTACTOR_SURE, MessageBoxIcon.Warning, MsgBox.Buttons.YesNo) == DialogResult.Yes)
                        {
                            showErr = false;
                            // Continue.. 

                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    showErr = false;
                    // Continue....
                }
            }

            // Writes happen only on a change of state, with the PFV object given the inverse of
            // the Disc value. The cache is updated after both writes.
            if (oldContactorValue != (ContactorClosed ? 1 : 0))
            {
                SdoDownload(NodeIdEnum.PFV, 12549, 0, ContactorClosed ? 0 : 1);
                SdoDownload(NodeIdEnum.Disc, 12347, 0, ContactorClosed ? 1 : 0);
                oldContactorValue = (ContactorClosed ? 1 : 0);
            }

            // On every path that reaches this line, showErr is false, so the result here is true.
            return !showErr;
        }

        /// <summary>
        /// Sends the step's gain range to its first node. On Disc, Amp 0, 1, 10 and 100 become
        /// settings 0 to 3, and any other Amp writes nothing. On PFV, a nonzero Amp is written as
        /// is. Steps with no node do nothing.
        /// </summary>
        private void SetAmplification(CalibrationStep step)
        {
            if (IsSimulator())
            {
                return;
            }

            // Only the first node counts, so Store (PFV first, Amp 0) writes nothing here.
            switch (step.NodeId.First())
            {
                case NodeIdEnum.Disc:
                    switch (step.Amp)
                    {
                        case 0:
                            SdoDownload(NodeIdEnum.Disc, 12342, 0, 0);
                            break;
                        case 1:
                            SdoDownload(NodeIdEnum.Disc, 12342, 0, 1);
                            break;
                        case 10:
                            SdoDownload(NodeIdEnum.Disc, 12342, 0, 2);
                            break;
                        case 100:
                            SdoDownload(NodeIdEnum.Disc, 12342, 0, 3);
                            break;
                    }
                    break;
                case NodeIdEnum.PFV:
                    if (step.Amp != 0)
                    {
                        SdoDownload(NodeIdEnum.PFV, 12802, 0, step.Amp);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Refreshes all controls for SelectedStep and reapplies its gain. The set value resets to
        /// 0 each time, so a value typed before changing step is dropped, and the timer is
        /// re-enabled so the live reading resumes.
        /// </summary>
        public void UpdateUC()
        {
            SetAmplification(CalibrationSteps[SelectedStep]);
            _tbxDescription.Text = CalibrationSteps[SelectedStep].Description;
            // The set box header is the enum name plus unit, for example Vint1 [V].
            _spnSetValue.InternalHeader = CalibrationSteps[SelectedStep].Step + " " + CalibrationSteps[SelectedStep].Unit;
            _lblSetValue.Text = CalibrationSteps[SelectedStep].Unit;

            _lblPerformed.Text = CalibrationSteps[SelectedStep].Performed ? CAL_PERFORMED : "";
            _spnSetValue.Value = 0;
            _spnSetValue.Text = "0";
            // Steps without a Scaling take no operator value, so the set box and its unit label
            // are hidden.
            if (CalibrationSteps[SelectedStep].Scaling == 0)
            {
                _spnSetValue.Visible = false;
                _lblSetValue.Visible = false;
            }
            else
            {
                _lblSetValue.Visible = true;
                _spnSetValue.Visible = true;
            }
            _btnSet.Text = CalibrationSteps[SelectedStep].ButtonText;

            // On the Start step the description gets the Disc node's stored calibration time, or
            // the not-set text when the node reports the base date.
            if (CalibrationSteps[SelectedStep].Step == CalibrationStepEnum.Start)
            {
                string calibTimeStr = GetCalibTimeString(NodeIdEnum.Disc);
                _tbxDescription.Text += "\r\n" + CAL_DISC_CALDATE + " \t" + calibTimeStr;
            }

            _tmrUpdate.Enabled = true;
        }

        /// <summary>
        /// Steps back, wrapping from the first step to the last. If the contactor cannot be set for
        /// the new step because the operator declined, the old index is restored.
        /// </summary>
        private void _btnPrevStep_Click(object sender, EventArgs e)
        {
            int oldSelectedStep = SelectedStep;
            SelectedStep--;
            if (SelectedStep < 0)
            {
                SelectedStep = CalibrationSteps.Count - 1;
            }

            // The second argument forces the close without prompts when the new step is Vcm.
            if (!SetContactor(CalibrationSteps[SelectedStep].ContactorClosed, CalibrationSteps[SelectedStep].Step == CalibrationStepEnum.Vcm))
            {
                MsgBox.Show(CAL_COULD_NOT_CLOSE_CONTACOR, MessageBoxIcon.Warning, MsgBox.Buttons.OK);
                SelectedStep = oldSelectedStep;
            }
            UpdateUC();
        }

        /// <summary>
        /// Steps forward, wrapping from the last step to the first. The exception is StopCint while
        /// the hardware runs: there the StopCint action runs instead, and the index stays put.
        /// </summary>
        private void _btnNextStep_Click(object sender, EventArgs e)
        {
            if ((CalibrationSteps[SelectedStep].Step == CalibrationStepEnum.StopCint) && (m_EltatixHal != null) &&
                (m_EltatixHal.Mode != HardwareAbstractionLayer.EltatixMode.Off) && !IsSimulator())
            {
                _btnSet_Click(sender, e);
                return;
            }

            int oldSelectedStep = SelectedStep;
            SelectedStep++;
            if (SelectedStep >= CalibrationSteps.Count)
            {
                SelectedStep = 0;
            }

            // On a refused contactor change, object 4133 is pulsed low for half a second and
            // SetContactor is tried once more. Only a second refusal shows the message and keeps
            // the old step.
            if (!SetContactor(CalibrationSteps[SelectedStep].ContactorClosed, CalibrationSteps[SelectedStep].Step == CalibrationStepEnum.Vcm))
            {
                int old = SdoUpload(NodeIdEnum.Disc, 4133, 0);
                SdoDownload(NodeIdEnum.Disc, 4133, 0, 0);
                // Give some time for capacitors to discharge
                Thread.Sleep(500);
                SdoDownload(NodeIdEnum.Disc, 4133, 0, old);

                if (!SetContactor(CalibrationSteps[SelectedStep].ContactorClosed, CalibrationSteps[SelectedStep].Step == CalibrationStepEnum.Vcm))
                {
                    MsgBox.Show(CAL_COULD_NOT_CLOSE_CONTACOR, MessageBoxIcon.Warning, MsgBox.Buttons.OK);
                    SelectedStep = oldSelectedStep;
                }
            }
            UpdateUC();
        }

        /// <summary>
        /// Runs the selected step's action, then a shared tail: show the outcome in a two-second
        /// blocker, stamp the time on success, restore object 4133, and advance to the next step
        /// when SelectNext is set and the action succeeded. Paths that do not return early end with
        /// a two-second pause and UpdateUC.
        /// </summary>
        private void _btnSet_Click(object sender, EventArgs e)
        {
            // Only Start and Stop use the retry count, each making up to five attempts and logging
            // every failure.
            int retries = 5;
            bool success = false;

            try
            {
                // When the index is out of range or the entry is null, nothing runs except the
                // pause and the refresh.
                if ((SelectedStep >= 0) && (SelectedStep < CalibrationSteps.Count))
                {
                    CalibrationStep step = CalibrationSteps[SelectedStep];

                    if (step != null)
                    {
                        switch (step.Step)
                        {
                            // Start: on P4 or P4D the operator can cancel after a warning. Each
                            // attempt then loads the last step records, saves both nodes' tables
                            // to files, raises OnStart, shows navigation, writes the starting
                            // device values and takes manual fan control with fans and buzzer off.
                            case CalibrationStepEnum.Start:
                                if (machineType == MachineType.P4 || machineType == MachineType.P4D)
                                {
                                    if (MsgBox.Show(CAL_P4_WARNING, MessageBoxIcon.Warning, MsgBox.Buttons.OKCancel) == DialogResult.Cancel)
                                    {
                                        break;
                                    }
                                }

                                while (!success && retries > 0)
                                {
                                    retries--;
                                    try
                                    {
                                        Load();

                                        // The tables are saved before any calibration value is
                                        // written, with a file stamp taken from each node's stored
                                        // calibration time. RestoreFactoryCalibration can later
                                        // bring these tables back.
                                        SaveFactory(NodeIdEnum.PFV);
                                        SaveFactory(NodeIdEnum.Disc);

                                        if (OnStart != null)
                                        {
                                            OnStart.Invoke(null, null);
                                        }

                                        _spnSetValue.Enabled = true;
                                        _btnNextStep.Visible = _btnPrevStep.Visible = true;
                                        // Starting values: object 4133 of Disc and 12803 of PFV
                                        // set to 1, the Disc gain setting to 1, and the Disc
                                        // setpoint 12301 to 0. Stop writes 0 to 4133, 12803 and
                                        // the gain setting again.
                                        SdoDownload(NodeIdEnum.Disc, 4133, 0, 1);
                                        SdoDownload(NodeIdEnum.PFV, 12803, 0, 1);
                                        SdoDownload(NodeIdEnum.Disc, 12342, 0, 1);
                                        SdoDownload(NodeIdEnum.Disc, 12301, 0, 0);

                                        if (m_EltatixHal != null)
                                        {
                                            m_EltatixHal.ManualFanControl = true;
                                            m_EltatixHal.Fan = 0;
                                            m_EltatixHal.Buzzer = false;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Evlevex.Logger.Write("Calibration Start",
                                                                Evlevex.Logger.LogLevel.Error,
                                                                "Error in Calibration, retries = " + retries,
                                                                ex);
                                        // A failed attempt skips success = true and loops while
                                        // retries remain. After five failures the step is shown as
                                        // not performed.
                                        continue;
                                    }
                                    success = true;
                                }
                                break;

                            // Stop: writes the idle values, with the two contactor objects set as
                            // SetContactor does for open. It then returns fan control, disables
                            // entry, hides navigation, selects the first step and raises OnStop.
                            case CalibrationStepEnum.Stop:
                                while (!success && retries > 0)
                                {
                                    retries--;
                                    try
                                    {
                                        SdoDownload(NodeIdEnum.Disc, 4133, 0, 0);
                                        SdoDownload(NodeIdEnum.Disc, 12347, 0, 0);
                                        SdoDownload(NodeIdEnum.PFV, 12549, 0, 1);
                                        SdoDownload(NodeIdEnum.PFV, 12803, 0, 0);
                                        SdoDownload(NodeIdEnum.Disc, 12342, 0, 0);
                                        if (m_EltatixHal != null)
                                        {
                                            m_EltatixHal.ManualFanControl = false;
                                        }
                                        _spnSetValue.Enabled = false;
                                        _btnPrevStep.Visible = _btnNextStep.Visible = false;
                                        SelectedStep = 0;
                                        if (OnStop != null)
                                        {
                                            OnStop.Invoke(null, null);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Evlevex.Logger.Write("Calibration Stop", Evlevex.Logger.LogLevel.Error, "Error in Calibration, retries = " + retries, ex);
                                        continue;
                                    }
                                    success = true;
                                }

                                break;

                            // Restore: after confirmation, writes 1 at subindex 1 of each listed
                            // index on each listed node. A failing write pauses one second and the
                            // loop continues.
                            case CalibrationStepEnum.Restore:
                                if (MsgBox.Show(CAL_RESTORE_DESC, MessageBoxIcon.Warning, MsgBox.Buttons.OKCancel) != DialogResult.OK)
                                {
                                    break;
                                }

                                foreach (NodeIdEnum node in step.NodeId)
                                {
                                    foreach (int sdo in step.SdoId)
                                    {
                                        try
                                        {
                                            SdoDownload(node, sdo, 1, 1);
                                        }
                                        catch (Exception)
                                        {
                                            Thread.Sleep(1000);
                                        }
                                    }
                                }
                                break;

                            // Store: validates every listed node's table first, collecting
                            // descriptions of suspect values. If the operator declines to store
                            // anyway, it returns without the shared tail or the refresh.
                            case CalibrationStepEnum.Store:

                                DateTime now = DateTime.Now;
                                bool dataValid = true;
                                string invalidDischData = string.Empty;

                                foreach (NodeIdEnum node in step.NodeId)
                                {
                                    // The &= keeps evaluating every node, so descriptions are
                                    // collected from both nodes even after the first fails.
                                    dataValid &= ValidateCalibration(node, ref invalidDischData);
                                }

                                if (!dataValid && MsgBox.Show(CAL_STORE_WITH_INVALID_DATA + invalidDischData,
                                                          MessageBoxIcon.Warning, MsgBox.Buttons.YesNo) != DialogResult.Yes)
                                {
                                    return;
                                }

                                // Inside the blocker, each node gets its calibration time written
                                // first, then the store write, with 2.5 seconds per write. The
                                // next Start names its table files from this same stored time, so
                                // those files and the stamped info copy below share one stamp.
                                GuiBlocker.ShowBlocker(
                                    () =>
                                    {
                                        foreach (NodeIdEnum node in step.NodeId)
                                        {
                                            SetCalibTime(node, now);

                                            foreach (int sdo in step.SdoId)
                                            {
                                                try
                                                {
                                                    SdoDownload(node, sdo, 1, 1);//Save calibration data
                                                    //Disc needs more time to store the calibration data. After 2.5s its enough.
                                                    Thread.Sleep(2500);
                                                }
                                                catch (Exception)
                                                {
                                                    Thread.Sleep(1000);
                                                }
                                            }
                                        }

                                        GuiBlocker.CloseBlocker();
                                    }
                                    , CAL_STORING_CALIBDATA);

                                // Both copies are written before the tail stamps this step, so
                                // Store's own record in them keeps its previous timestamp.
                                Save();
                                Save(CalibrationInfoFilename.Replace(".txt", "." + now.ToString("yyyyMMdd-HHmmss") + ".txt"));
                                success = true;
                                break;

                            // PrepCint: writes the current setpoint as value × 1000 (150 A becomes
                            // 150000), closes the contactor, starts the fans, waits two seconds,
                            // then writes 3 to object 12300 of the same node.
                            case CalibrationStepEnum.PrepCint:
                                SdoDownload(step.NodeId.First(), step.SdoId.First(), 0, (int)(_spnSetValue.Value * step.Scaling));

                                // A refused contactor returns without the shared tail or UpdateUC,
                                // and the setpoint written above stays in place.
                                if (!SetContactor(true, false))
                                {
                                    MsgBox.Show(CAL_COULD_NOT_CLOSE_CONTACOR, MessageBoxIcon.Warning, MsgBox.Buttons.OK);
                                    success = false;
                                    return;

                                }

                                if (m_EltatixHal != null)
                                {
                                    m_EltatixHal.ManualFanControl = true;
                                    m_EltatixHal.Fan = 1;
                                }

                                GuiBlocker.ShowBlocker(() =>
                                {
                                    Thread.Sleep(2000);
                                    GuiBlocker.CloseBlocker();
                                }, CAL_WAIT_FOR_FANS_UP);

                                SdoDownload(step.NodeId.First(), 12300, 0, 3);
                                success = true;
                                break;

                            // StopCint: writes 1 to object 12300, holds the UI for ten seconds,
                            // then stops the fans while keeping manual fan control.
                            case CalibrationStepEnum.StopCint:
                                SdoDownload(step.NodeId.First(), 12300, 0, 1);
                                GuiBlocker.ShowBlocker(
                                    () =>
                                    {
                                        Thread.Sleep(10000);
                                        GuiBlocker.CloseBlocker();
                                    }
                                    , CAL_WAIT_FOR_FANS_DOWN);

                                if (m_EltatixHal != null)
                                {
                                    m_EltatixHal.ManualFanControl = true;
                                    m_EltatixHal.Fan = 0;
                                }

                                success = true;
                                break;

                            // CalibFans: disables the freeze monitor, then runs the hardware fan
                            // calibration in a blocker that holds the UI for 20 seconds.
                            case CalibrationStepEnum.CalibFans:
                                bool old = false;
                                if (FreezeDetector != null)
                                {
                                    FreezeDetector.SetState(false);
                                }

                                GuiBlocker.ShowBlocker(
                                    () =>
                                    {
                                        if (m_EltatixHal != null)
                                        {
                                            m_EltatixHal.RunFanCalib();
                                        }
                                        Thread.Sleep(20000);
                                        GuiBlocker.CloseBlocker();
                                    }, CAL_CALIBRATING_FAN_MSG);

                                if (FreezeDetector != null)
                                {
                                    FreezeDetector.SetState(old);
                                }

                                success = true;
                                break;

                            // Export: success is whatever ExportCalibration returns, which is
                            // false when the hard disk folder is missing or writing fails.
                            case CalibrationStepEnum.ExportResult: success = ExportCalibration(); break;

                            // Saves each listed node's table; Performed and success end up
                            // reflecting only the last node.
                            case CalibrationStepEnum.GetFactoryCalibration: foreach (NodeIdEnum node in step.NodeId) { step.Performed = success = SaveFactory(node); } break;
                            // RestoreFactoryCalibration: the operator picks a saved .Disc file,
                            // and each listed node is restored from the resulting base name plus
                            // its own extension.
                            case CalibrationStepEnum.RestoreFactoryCalibration:

                                OpenSmDFileDialog dlg = new OpenSmDFileDialog();
                                try
                                {
                                    // The filter shows only .Disc files. RestoreFactory then opens
                                    // the .PFV file with the same base name; if that file is
                                    // missing, File.OpenRead throws after Disc is restored, and
                                    // the outer handler logs it.
                                    dlg.Filter = string.Format("{0} (*.{1})|*.{1}", "Cal Data", NodeIdEnum.Disc);
                                    dlg.InitialDirectory = @"\SDMemory\Storage\";

                                    if (dlg.ShowDialog(CAL_SELECT_CALIBRATION_DATA, CAL_CALIBRATION_FILES) == DialogResult.OK)
                                    {
                                        // For example \SDMemory\Storage\Cal_<stamp>.Disc becomes
                                        // \SDMemory\Storage\Cal_<stamp>, to which RestoreFactory
                                        // adds .Disc or .PFV.
                                        string name = dlg.FileName.Replace("." + NodeIdEnum.Disc, "");
                                        if (MsgBox.Show(CAL_RESTORE_MSG, MessageBoxIcon.Question, MsgBox.Buttons.OKCancel) == DialogResult.OK)
                                        {
                                            foreach (NodeIdEnum node in step.NodeId)
                                            {
                                                // Nodes are restored in list order, Disc then PFV,
                                                // so the final values reflect PFV.
                                                step.Performed = success = RestoreFactory(node, name);
                                            }

                                            // Maps the base name to
                                            // \SDMemory\Storage\CalibInfo.<stamp>.txt. If that
                                            // file exists, its records are loaded and made
                                            // current; otherwise every step's measured data is
                                            // cleared and the empty records are saved.
                                            string infoFileName = name.Replace(CalibrationDataFilename, CalibrationInfoFilename.Replace(".txt", ".")) + ".txt";
                                            if (File.Exists(infoFileName))
                                            {
                                                Load(infoFileName);
                                                Save();
                                            }
                                            else
                                            {
                                                foreach (CalibrationStep calibStep in CalibrationSteps)
                                                {
                                                    calibStep.Clear();
                                                }

                                                Save();
                                            }
                                        }
                                    }
                                }
                                finally
                                {
                                    if (dlg != null)
                                    {
                                        dlg.Dispose();
                                    }
                                }

                                break;
                            // Validate: checks each listed node and shows the collected
                            // descriptions if any node fails. Performed is set whatever the
                            // result.
                            case CalibrationStepEnum.Validate:
                                success = true;
                                step.Performed = true;
                                string stepText = string.Empty;
                                foreach (NodeIdEnum node in step.NodeId)
                                {
                                    success &= ValidateCalibration(node, ref stepText);
                                }
                                if (!success)
                                {
                                    MsgBox.Show(CAL_VALIDATION_NOK + "\r\n" + stepText, MessageBoxIcon.Warning, MsgBox.Buttons.OK);
                                }
                                break;
                            // EmptyCapacitors: sets 10000 on object 12301, closes the contactor,
                            // runs the fans and writes 3 to object 12300. It then waits until VCM
                            // minus U is 20 or less, or 30 seconds pass, before undoing these
                            // values and opening the contactor.
                            case CalibrationStepEnum.EmptyCapacitors:
                                SdoDownload(step.NodeId.First(), 12301, 0, 10000); // 10A 

                                if (!SetContactor(true, false))
                                {
                                    MsgBox.Show(CAL_COULD_NOT_CLOSE_CONTACOR, MessageBoxIcon.Warning, MsgBox.Buttons.OK);
                                    success = false;
                                    return;

                                }

                                if (m_EltatixHal != null)
                                {
                                    m_EltatixHal.ManualFanControl = true;
                                    m_EltatixHal.Fan = 1;
                                }

                                SdoDownload(step.NodeId.First(), 12300, 0, 3);

                                DateTime start = DateTime.Now;

                                // The loop yields with Sleep(0) and rereads both voltages on each
                                // pass. The 30-second cap ends it even if the voltage never drops.
                                GuiBlocker.ShowBlocker(() => { while (m_EltatixHal.VCM - m_EltatixHal.U > 20 && (DateTime.Now - start < new TimeSpan(0, 0, 30))) { Thread.Sleep(0); } GuiBlocker.CloseBlocker(); }, CAL_EMPTY_CAP_MSG);

                                if (m_EltatixHal != null)
                                {
                                    m_EltatixHal.ManualFanControl = true;
                                    m_EltatixHal.Fan = 0;
                                }
                                SdoDownload(step.NodeId.First(), 12300, 0, 1);  // Disable ..
                                SdoDownload(step.NodeId.First(), 12301, 0, 0);  // 0A off
                                SetContactor(false, false);


                                // Marked performed even when the voltage did not fall within the
                                // 30 seconds.
                                step.Performed = true;
                                success = true;
                                break;

                            // CheckVcM: readings are taken before the prompts. On anything but P5
                            // the operator first accepts a warning, then confirms the source is
                            // removed. Object 4133 of Disc is written 0 twice, half a second
                            // apart, and three seconds pass before the second readings.
                            case CalibrationStepEnum.CheckVcM:
                                double pre_u = m_EltatixHal.U;
                                double pre_vcm = m_EltatixHal.VCM;  // Might be way too high with P4/P4D
                                if (
                                    (machineType == MachineType.P5 || MsgBox.Show(CAL_CHECK_VCM_DESC_P4, MessageBoxIcon.Warning, MsgBox.Buttons.OKCancel) != DialogResult.Cancel) &&
                                    MsgBox.Show(CAL_CHECK_VCM_DESC_STEP2, MessageBoxIcon.Warning, MsgBox.Buttons.OKCancel) != DialogResult.Cancel)
                                {
                                    SdoDownload(NodeIdEnum.Disc, 4133, 0, 0);

                                    Thread.Sleep(500);
                                    SdoDownload(NodeIdEnum.Disc, 4133, 0, 0);
                                    GuiBlocker.ShowBlocker(() => { Thread.Sleep(3000); GuiBlocker.CloseBlocker(); }, CAL_CHECK_VCM_DESC_STEP3);

                                    double post_u = m_EltatixHal.U;
                                    double post_vcm = m_EltatixHal.VCM;

                                    // Passing needs all three: U below 5 afterwards, a drop in U
                                    // of more than 40, and VCM at most 20 above U. For example, U
                                    // 48 before with U 2 and VCM 15 after passes, while VCM 30
                                    // after fails.
                                    if (post_u < 5 && ((pre_u - post_u) > 40) && ((post_vcm - post_u) <= 20))
                                    {
                                        success = step.Performed = true;
                                        MsgBox.Show(CAL_CHECK_VCM_OK, MessageBoxIcon.Warning, MsgBox.Buttons.OK);
                                        Evlevex.Logger.Write("Calibration", Evlevex.Logger.LogLevel.Error, "VCM check success, preU = " + pre_u + " preVcM = " + pre_vcm + " U = " + post_u + " VcM = " + post_vcm);
                                    }
                                    else
                                    {
                                        MsgBox.Show(CAL_CHECK_VCM_NOK, MessageBoxIcon.Warning, MsgBox.Buttons.OK);
                                        Evlevex.Logger.Write("Calibration", Evlevex.Logger.LogLevel.Error, "VCM check failed, preU = " + pre_u + " preVcM = " + pre_vcm + " U = " + post_u + " VcM = " + post_vcm);
                                    }

                                    // Object 4133 goes back to 1 only when the check ran; if a
                                    // prompt was cancelled, nothing was written.
                                    SdoDownload(NodeIdEnum.Disc, 4133, 0, 1);
                                }

                                break;

                            // Default covers every measured step. The operator value times Scaling
                            // is the reference (4.987 with Scaling 1000 gives 4987, with finer
                            // fractions truncated). Before is read from the first node and index,
                            // the reference is written to every pair with half a second each,
                            // After is read back, and Evaluate judges it.
                            default:

                                step.RefValue = (int)(_spnSetValue.Value * step.Scaling);
                                step.Before = SdoUpload(step.NodeId[0], step.SdoId[0], 0);
                                foreach (NodeIdEnum node in step.NodeId)
                                {
                                    foreach (int sdo in step.SdoId)
                                    {
                                        try
                                        {
                                            SdoDownload(node, sdo, 0, step.RefValue);
                                            Thread.Sleep(500);  // Wait a little for the measurements to update
                                        }
                                        catch (Exception ex)
                                        {
                                            Evlevex.Logger.Write("Calibration",
                                                    Evlevex.Logger.LogLevel.Debug,
                                                    "Exception in write sdo", ex);
                                            // A failed write is logged and followed by a
                                            // one-second pause; the loop carries on with the next
                                            // pair.
                                            Thread.Sleep(1000);
                                        }
                                    }
                                }

                                step.After = SdoUpload(step.NodeId[0], step.SdoId[0], 0);
                                success = step.Evaluate();
                                break;
                        }
                    }

                    // Shared tail: object 4133 of Disc is read now, and except on PrepCint and
                    // Cint it is set to 0 while the result shows. Afterwards it is written back
                    // unless the step was Stop.
                    int oldContactorStatus = SdoUpload(NodeIdEnum.Disc, 4133, 0);
                    if (step.Step != CalibrationStepEnum.PrepCint && step.Step != CalibrationStepEnum.Cint)
                    {
                        SdoDownload(NodeIdEnum.Disc, 4133, 0, 0);
                    }

                    // Performed is assigned inside the blocker action. The title is the step name
                    // with the performed or not-performed text.
                    GuiBlocker.ShowBlocker(() => { step.Performed = success; Thread.Sleep(2000); GuiBlocker.CloseBlocker(); }, step.Step + " " + (success ? CAL_PERFORMED : CAL_NOTPERFORMED));
                    if (success)
                    {
                        // Only successful steps get a timestamp, which ToString and the report use
                        // to tell performed steps apart.
                        step.Timestamp = DateTime.Now;
                    }

                    if (step.Step != CalibrationStepEnum.Stop)
                    {
                        SdoDownload(NodeIdEnum.Disc, 4133, 0, oldContactorStatus);
                    }

                    // The automatic advance clamps at the last step instead of wrapping. Like
                    // Skip, it retries once after a half-second 4133 pulse before giving up on the
                    // new step.
                    if (step.SelectNext && success)
                    {
                        int oldSelectedStep = SelectedStep;
                        SelectedStep++;
                        if (SelectedStep >= CalibrationSteps.Count)
                        {
                            SelectedStep = CalibrationSteps.Count - 1;
                        }

                        if (!SetContactor(CalibrationSteps[SelectedStep].ContactorClosed, CalibrationSteps[SelectedStep].Step == CalibrationStepEnum.Vcm))
                        {
                            oldContactorStatus = SdoUpload(NodeIdEnum.Disc, 4133, 0);
                            SdoDownload(NodeIdEnum.Disc, 4133, 0, 0);
                            // Give some time for capacitors to discharge
                            Thread.Sleep(500);
                            SdoDownload(NodeIdEnum.Disc, 4133, 0, oldContactorStatus);

                            if (!SetContactor(CalibrationSteps[SelectedStep].ContactorClosed, CalibrationSteps[SelectedStep].Step == CalibrationStepEnum.Vcm))
                            {
                                MsgBox.Show(CAL_COULD_NOT_CLOSE_CONTACOR, MessageBoxIcon.Warning, MsgBox.Buttons.OK);
                                SelectedStep = oldSelectedStep;
                            }
                        }
                    }
                }
            }
            catch (TimeoutException tex)
            {
                // Timeouts and other exceptions end the action early but still reach the pause and
                // UpdateUC below.
                Evlevex.Logger.Write("Calibration", Evlevex.Logger.LogLevel.Error, "Timeout in calibration, quite normal...", tex);
            }
            catch (Exception ex)
            {
                Evlevex.Logger.Write("Calibration", Evlevex.Logger.LogLevel.Error, "Error in Calibration", ex);
            }

            // Holds the UI thread for two more seconds, then refreshes the controls for the
            // current step, which may have advanced.
            Thread.Sleep(2000);
            UpdateUC();
        }

        /// <summary>
        /// Writes one SDO value when hardware is present. A TimeoutException is logged, followed by
        /// a 250 ms pause, and swallowed; any other exception reaches the caller.
        /// </summary>
        private void SdoDownload(NodeIdEnum nodeId, int index, int subindex, int value)
        {
            try
            {
                if (m_EltatixHal != null)
                {
                    m_EltatixHal.CANopen.SdoDownload((int)nodeId, index, subindex, value);
                }
            }
            catch (TimeoutException tex)
            {
                Evlevex.Logger.Write("Calibration", Evlevex.Logger.LogLevel.Error, "Timeout in calibration, quite normal...", tex);
                Thread.Sleep(250);
            }
        }

        /// <summary>
        /// Reads one SDO value, or returns 0 without hardware. Exceptions are not caught here.
        /// </summary>
        private int SdoUpload(NodeIdEnum nodeId, int index, int subindex)
        {
            if (m_EltatixHal != null)
            {
                return m_EltatixHal.CANopen.SdoUpload((int)nodeId, index, subindex);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Writes a node's current table to a file named by that node's stored calibration time,
        /// for example Cal_&lt;stamp&gt;.Disc. In simulator mode, or when writing throws, it
        /// returns false; a write failure is also shown and logged. An exception from opening the
        /// file reaches the caller.
        /// </summary>
        private bool SaveFactory(NodeIdEnum nodeId)
        {
            if (IsSimulator())
            {
                return false;
            }

            DateTime now = GetCalibTime(nodeId);
            int[] calibData = GetCalibData(nodeId);

            // The stamp has second resolution, so two saves of a node with the same stored
            // calibration time use the same file name.
            FileStream file = File.OpenWrite(CalibrationDataFilename + now.ToString("yyyyMMdd-HHmmss") + "." + nodeId);
            if (file == null)
            {
                MsgBox.Show(CAL_ERROR_SAVE, MessageBoxIcon.Warning, MsgBox.Buttons.OK);
                Evlevex.Logger.Write("Calibration", Evlevex.Logger.LogLevel.Fatal, "Could not save calibration, File.OpenWrite failed");
                return false;
            }

            try
            {
                // Big-endian layout: a four-byte count, then four bytes per value. A 16-value
                // table takes 68 bytes, and the value -2 is written as FF FF FF FE.
                file.WriteByte((byte)((calibData.Length & 0xFF000000) >> 24));
                file.WriteByte((byte)((calibData.Length & 0x00FF0000) >> 16));
                file.WriteByte((byte)((calibData.Length & 0x0000FF00) >> 8));
                file.WriteByte((byte)((calibData.Length & 0x000000FF)));

                for (int i = 0; i < calibData.Length; i++)
                {
                    byte tmp = (byte)((calibData[i] & 0xFF000000) >> 24);
                    file.WriteByte(tmp);
                    tmp = (byte)((calibData[i] & 0x00FF0000) >> 16);
                    file.WriteByte(tmp);
                    tmp = (byte)((calibData[i] & 0x0000FF00) >> 8);
                    file.WriteByte(tmp);
                    tmp = (byte)((calibData[i] & 0x000000FF));
                    file.WriteByte(tmp);
                }

                file.Close();

                return true;
            }
            catch (Exception ex)
            {
                MsgBox.Show(CAL_ERROR_SAVE, MessageBoxIcon.Warning, MsgBox.Buttons.OK);
                Evlevex.Logger.Write("Calibration", Evlevex.Logger.LogLevel.Fatal, "Could not save calibration", ex);
            }

            return false;
        }

        /// <summary>
        /// Reads a table written by SaveFactory from baseFilename plus the node extension and sends
        /// it to the node through RestoreCalibData. A read error is shown and logged, and the
        /// result is false.
        /// </summary>
        private bool RestoreFactory(NodeIdEnum nodeId, string baseFilename)
        {
            if (IsSimulator())
            {
                return false;
            }

            FileStream file = File.OpenRead(baseFilename + "." + nodeId);
            if (file == null)
            {
                MsgBox.Show(CAL_ERROR_RESTORE, MessageBoxIcon.Warning, MsgBox.Buttons.OK);
                Evlevex.Logger.Write("Calibration", Evlevex.Logger.LogLevel.Fatal, "Could not restore calibration, File.OpenRead failed");
                return false;
            }

            try
            {
                int length = 0;
                byte tmp;

                // Shifting each byte into place and adding rebuilds the big-endian value. A first
                // byte of FF lands in the sign bit, so negative values come back unchanged.
                tmp = (byte)file.ReadByte(); length += tmp << 24;
                tmp = (byte)file.ReadByte(); length += tmp << 16;
                tmp = (byte)file.ReadByte(); length += tmp << 8;
                tmp = (byte)file.ReadByte(); length += tmp;

                // The count read from the file sizes the array directly.
                int[] calibData = new int[length];

                for (int i = 0; i < length; i++)
                {
                    tmp = (byte)file.ReadByte(); calibData[i] += tmp << 24;
                    tmp = (byte)file.ReadByte(); calibData[i] += tmp << 16;
                    tmp = (byte)file.ReadByte(); calibData[i] += tmp << 8;
                    tmp = (byte)file.ReadByte(); calibData[i] += tmp;
                }

                return RestoreCalibData(nodeId, calibData);

            }
            catch (Exception ex)
            {
                MsgBox.Show(CAL_ERROR_RESTORE, MessageBoxIcon.Warning, MsgBox.Buttons.OK);
                Evlevex.Logger.Write("Calibration", Evlevex.Logger.LogLevel.Fatal, "Could not restore calibration", ex);
            }
            return false;
        }

        /// <summary>
        /// Writes the table back only when the node reports as many entries as the file holds, one
        /// value per subindex starting at 1, then writes 1 at subindex 1 of object 4112. On a count
        /// mismatch it writes nothing and returns false.
        /// </summary>
        private bool RestoreCalibData(NodeIdEnum nodeId, int[] calibData)
        {
            if (IsSimulator())
            {
                return false;
            }

            if (SdoUpload(nodeId, 8112, 0) == calibData.Length)
            {
                for (int i = 0; i < calibData.Length; i++)
                {
                    SdoDownload(nodeId, 8112, i + 1, calibData[i]);
                }
                SdoDownload(nodeId, 4112, 1, 1);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Subindex 0 of object 8112 gives the entry count, and subindices 1 to n give the values.
        /// The simulator returns 16 zeros.
        /// </summary>
        private int[] GetCalibData(NodeIdEnum nodeId)
        {
            if (IsSimulator())
            {
                return new int[16];
            }

            int numCalibData = SdoUpload(nodeId, 8112, 0);
            int[] calibData = new int[numCalibData];

            for (int i = 0; i < numCalibData; i++)
            {
                calibData[i] = SdoUpload(nodeId, 8112, i + 1);
            }
            return calibData;
        }

        /// <summary>
        /// Adds the node's stored day count and millisecond count to a fixed base date. For
        /// example, 2 days and 3600000 ms give the base date plus two days and one hour. If reading
        /// fails, the base date itself is returned, which GetCalibTimeString treats as not set.
        /// </summary>
        private DateTime GetCalibTime(NodeIdEnum nodeId)
        {
            DateTime resultTime = new DateTime(1984, 1, 1, 0, 0, 0, 0);
            try
            {
                int dayCnt = SdoUpload(nodeId, 4128, 1);
                int msecCnt = SdoUpload(nodeId, 4128, 2);

                resultTime = resultTime.AddDays(dayCnt);
                resultTime = resultTime.AddMilliseconds(msecCnt);
            }
            catch (Exception ex)
            {
                Evlevex.Logger.Write("Calibration", Evlevex.Logger.LogLevel.Fatal, "Cannot get calib date/time, old HW?", ex);
            }

            return resultTime;
        }

        /// <summary>
        /// Formats a node's calibration time for display, or returns the not-set text when the node
        /// gives the base date.
        /// </summary>
        private string GetCalibTimeString(NodeIdEnum nodeId)
        {
            DateTime calibTime = GetCalibTime(nodeId);

            if (calibTime == new DateTime(1984, 1, 1, 0, 0, 0, 0))
            {
                return CAL_CALDATE_INVALID;
            }

            return calibTime.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Inverse of GetCalibTime: whole days since the base date, and milliseconds since midnight
        /// (13:30:00 gives 48600000). Store calls this on each node before its store write.
        /// </summary>
        private void SetCalibTime(NodeIdEnum nodeId, DateTime calibTime)
        {
            TimeSpan diff = calibTime - new DateTime(1984, 1, 1, 0, 0, 0, 0);

            SdoDownload(nodeId, 4128, 1, diff.Days);
            SdoDownload(nodeId, 4128, 2, (int)calibTime.TimeOfDay.TotalMilliseconds);
        }

        /// <summary>
        /// Runs every 250 ms on the UI thread under closeLock and returns at once after Stop. It
        /// shows the scaled live reading for measured steps, hides it for Export, shows VCM in
        /// whole units for the capacitor steps, and otherwise hides it and disables itself until
        /// UpdateUC turns it back on.
        /// </summary>
        private void _tmrUpdate_Tick(object sender, EventArgs e)
        {
            lock (closeLock)
            {
                try
                {

                    if (_closing)
                    {
                        return;
                    }

                    CalibrationStep step = CalibrationSteps[SelectedStep];
                    // Measured steps need a nonzero Scaling and a real node; Export and the two
                    // capacitor steps get their own branches below.
                    if (step.Scaling != 0 && step.NodeId.First() != NodeIdEnum.None && step.Step != CalibrationStepEnum.ExportResult &&
                        step.Step != CalibrationStepEnum.EmptyCapacitors && step.Step != CalibrationStepEnum.CheckVcM)
                    {
                        _spnMeasVal.Visible = true;
                        _lblMeasuredValue.Visible = true;
                        _btnSet.Visible = true;
                        double val = SdoUpload(step.NodeId.First(), step.SdoId.First(), 0);
                        // Raw counts are divided by Scaling, so 250123 with Scaling 1000 shows
                        // 250.123.
                        _spnMeasVal.Value = (decimal)(val / step.Scaling);
                        _tmrUpdate.Enabled = true;
                    }
                    else if (step.Step == CalibrationStepEnum.ExportResult)
                    {
                        _lblMeasuredValue.Visible = false; _spnMeasVal.Visible = false;
                        // Export only works where the hard disk folder exists, so the button is
                        // hidden otherwise.
                        _btnSet.Visible = Directory.Exists(@"\Hard Disk");
                    }
                    else if (step.Step == CalibrationStepEnum.EmptyCapacitors || step.Step == CalibrationStepEnum.CheckVcM)
                    {
                        _lblMeasuredValue.Visible = true; _spnMeasVal.Visible = true;
                        _spnSetValue.Visible = false; _btnSet.Visible = true; _spnMeasVal.Visible = true;
                        double val = SdoUpload(step.NodeId.First(), step.SdoId.First(), 0);
                        // EmptyCapacitors has Scaling 0, so the divisor 1000 is fixed here for
                        // both capacitor steps.
                        _spnMeasVal.Value = (decimal)(val / 1000); _tmrUpdate.Enabled = true;
                    }
                    else
                    {
                        _btnSet.Visible = true;
                        _lblMeasuredValue.Visible = false; _spnMeasVal.Visible = false; _tmrUpdate.Enabled = false;
                    }
                }
                catch (Exception ex)
                {
                    Evlevex.Logger.Write("Calibration", Evlevex.Logger.LogLevel.Error, "Error in Calibration update timer", ex);
                }
            }
        }

        /// <summary>
        /// Builds a semicolon-separated report: a title line, software, system and serial lines,
        /// the Disc calibration time, a column header, one row per reported step and a signature
        /// line. It writes this to a .csv file named by serial and export time in the hard disk
        /// folder, and returns false if the folder is missing or anything throws.
        /// </summary>
        private bool ExportCalibration()
        {
            try
            {
                // Changing the shared divider affects every later Header and ToString(string)
                // call, not just this report.
                CalibrationStep.DividerReport = ";";

                if (!Directory.Exists(@"\Hard Disk"))
                    return false;

                string retVal = "";
                // An optional slogan file adds a bracketed part after SW ver, as [ text ] followed
                // by a space. An empty or whitespace-only file adds just the space.
                if (File.Exists(@"\SDMemory\Slogan.txt"))
                {
                    string slogan = "";
                    using (StreamReader sr = new StreamReader(@"\SDMemory\Slogan.txt", Encoding.ASCII))
                    {
                        slogan = sr.ReadToEnd();
                    }

                    if (slogan.Trim().Length > 0)
                    {
                        retVal = slogan.Trim();
                    }
                    if (retVal.Length > 0)
                    {
                        retVal = "[ " + retVal + " ]";
                    }

                    // Add one last space to be able to separate SmD version and slogan..
                    retVal += " ";
                }

                retVal = "SW ver: " + CalibrationStep.DividerReport + retVal;

                if (Evlevex.GlobalAssemblyInfo.headAssemblyFullName != string.Empty)
                {
                    // Takes the second comma-separated part of the full name and the text after
                    // its equals sign, so Name, Version=x.y.z.w, Culture=... yields x.y.z.w. A
                    // name without that part throws, and the export returns false.
                    retVal += Evlevex.GlobalAssemblyInfo.headAssemblyFullName.Split(',')[1].Split('=')[1] + "\r\n";
                }
                if (m_EltatixHal != null)
                {
                    retVal += "SYS ver: " + CalibrationStep.DividerReport + m_EltatixHal.SystemRevision + "\r\n";
                }
                if (m_EltatixHal != null)
                {
                    retVal += "S/N: " + CalibrationStep.DividerReport + Licensing.EltatixLicense.GetUISerial() + "\r\n";
                }
                // The title with the license type is prepended last, so it becomes the first line.
                retVal = CAL_REPORT_HEADER + " " + Licensing.EltatixLicense.EltatixType + "\r\n" + retVal;

                string caldate = GetCalibTimeString(NodeIdEnum.Disc);

                retVal += CAL_DISC_CALDATE + CalibrationStep.DividerReport + caldate + "\r\n\r\n";

                retVal += CalibrationStep.Header() + "\r\n";
                // Rows follow StepText, and every step whose Step matches a key is printed. Steps
                // not in StepText, such as the negative ranges, are left out.
                foreach (KeyValuePair<CalibrationStepEnum, string> kvp in StepText)
                {
                    foreach (CalibrationStep step in CalibrationSteps)
                    {
                        if (step.Step == kvp.Key)
                            retVal += step.ToString(kvp.Value) + "\r\n";
                    }
                }


                // Two dividers between the labels leave an empty cell after Tested by for a
                // signature.
                retVal += "\r\n\r\n" + CAL_TESTED_BY + CalibrationStep.DividerReport + CalibrationStep.DividerReport + CAL_APPROVED_BY;


                // The name carries the serial and the export time with dashes, for example
                // CalibRep_<serial>_<time>.csv.
                string filename = @"\Hard Disk\CalibRep_" + Licensing.EltatixLicense.GetUISerial() + "_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".csv";
                StreamWriter sw = new StreamWriter(filename);
                sw.Write(retVal);
                sw.Close();
                return true;
            }
            catch (Exception ex)
            {
                Evlevex.Logger.Write("Calibration", Evlevex.Logger.LogLevel.Error, "Error in Calibration Export", ex);
            }

            return false;
        }

        /// <summary>
        /// Concatenates the Disc and PFV tables as text through their data classes; returns an
        /// empty string in simulator mode.
        /// </summary>
        private string GetCalibDataAsString()
        {
            string retVal = string.Empty;

            if (IsSimulator())
            {
                return retVal;
            }

            int[] calibData = GetCalibData(NodeIdEnum.Disc);
            DischargerCalibrationData dischData = new DischargerCalibrationData(calibData);
            retVal += dischData.ToString();

            calibData = GetCalibData(NodeIdEnum.PFV);
            PFVCalibrationData pfvData = new PFVCalibrationData(calibData);
            retVal += pfvData.ToString();

            return retVal;
        }

        /// <summary>
        /// Hands the node's table to the data class for its node, which may append descriptions to
        /// retStr. Node ids other than Disc and PFV, and simulator mode, count as valid.
        /// </summary>
        private bool ValidateCalibration(NodeIdEnum nodeId, ref string retStr)
        {
            if (IsSimulator())
            {
                return true;
            }

            bool retVal = true;
            int[] calibData = GetCalibData(nodeId);
            switch (nodeId)
            {
                case NodeIdEnum.Disc:
                    DischargerCalibrationData dischData = new DischargerCalibrationData(calibData);
                    retVal = dischData.Validate(ref retStr);
                    break;
                case NodeIdEnum.PFV:
                    PFVCalibrationData pfvData = new PFVCalibrationData(calibData);
                    retVal = pfvData.Validate(ref retStr);
                    break;
            }

            return retVal;

        }

        /// <summary>
        /// Writes the step records to the current info file.
        /// </summary>
        private bool Save()
        {
            return Save(CalibrationInfoFilename);
        }

        /// <summary>
        /// Writes one Serialize record per step, each ending in CR LF, replacing the file's
        /// content. In simulator mode it writes nothing and returns false.
        /// </summary>
        private bool Save(string filename)
        {
            if (IsSimulator())
            {
                return false;
            }

            string retVal = string.Empty;

            foreach (CalibrationStep step in CalibrationSteps)
            {
                retVal += step.Serialize() + "\r\n";
            }

            StreamWriter sw = new StreamWriter(filename);
            sw.Write(retVal);
            sw.Close();

            return true;
        }

        /// <summary>
        /// Loads the current info file.
        /// </summary>
        private bool Load()
        {
            return Load(CalibrationInfoFilename);
        }

        /// <summary>
        /// Reads the file, turns line breaks into tabs and splits on tabs, then offers every piece
        /// to every step so each step takes the record with its name. A missing file or simulator
        /// mode returns false and leaves the steps unchanged.
        /// </summary>
        private bool Load(string filename)
        {
            if (IsSimulator())
            {
                return false;
            }

            if (!File.Exists(filename))
            {
                return false;
            }

            StreamReader sr = new StreamReader(filename);
            // Steps with the same name, such as the two EmptyCapacitors steps, both take the same
            // record, and a later record with a name overwrites an earlier one.
            string[] lines = sr.ReadToEnd().Replace("\r\n", "\t").Split('\t');
            sr.Close();

            foreach (string l in lines)
            {
                foreach (CalibrationStep step in CalibrationSteps)
                {
                    try
                    {
                        // The DeSerialize result is ignored; only a matching but malformed record
                        // throws, and that is logged.
                        step.DeSerialize(l);
                    }
                    catch (Exception ex)
                    {
                        Evlevex.Logger.Write("Calibration UI", ex.ToString());
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Without hardware, or when not running on Windows CE, the control counts as a simulator.
        /// SetContactor, SetAmplification and the table and file methods then return early without
        /// touching the device or the files.
        /// </summary>
        private bool IsSimulator()
        {
            if (m_EltatixHal == null)
            {
                return true;
            }

            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Disposes the designer components when called with disposing true, then lets the base
        /// control clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a read-only description box, measured and set value boxes with labels,
        /// Previous, Skip and Set buttons, and the 250 ms update timer, enabled from the start. The
        /// set box accepts -1500 to 1500 and the measured box -1000000 to 1000000.
        /// </summary>
        private void InitializeComponent()
        {
            this._tbxDescription = new System.Windows.Forms.TextBox();
            this._tmrUpdate = new System.Windows.Forms.Timer();
            this._lblMeasuredValue = new System.Windows.Forms.Label();
            this._lblSetValue = new System.Windows.Forms.Label();
            this._lblPerformed = new System.Windows.Forms.Label();
            this._spnMeasVal = new SmartDeviceGUI.Controls.SpinNumericBox();
            this._btnNextStep = new SmartDeviceGUI.Controls.ImageButton();
            this._btnPrevStep = new SmartDeviceGUI.Controls.ImageButton();
            this._btnSet = new SmartDeviceGUI.Controls.ImageButton();
            this._spnSetValue = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.SuspendLayout();
            // 
            // _tbxDescription
            // 
            this._tbxDescription.BackColor = System.Drawing.SystemColors.Info;
            this._tbxDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._tbxDescription.Enabled = false;
            this._tbxDescription.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this._tbxDescription.Location = new System.Drawing.Point(4, 4);
            this._tbxDescription.Multiline = true;
            this._tbxDescription.Name = "_tbxDescription";
            this._tbxDescription.ReadOnly = true;
            this._tbxDescription.Size = new System.Drawing.Size(773, 190);
            this._tbxDescription.TabIndex = 5;
            this._tbxDescription.Text = "Describing text for this calibration step";
            // 
            // _tmrUpdate
            // 
            this._tmrUpdate.Enabled = true;
            this._tmrUpdate.Interval = 250;
            this._tmrUpdate.Tick += new System.EventHandler(this._tmrUpdate_Tick);
            // 
            // _lblMeasuredValue
            // 
            this._lblMeasuredValue.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this._lblMeasuredValue.Location = new System.Drawing.Point(5, 197);
            this._lblMeasuredValue.Name = "_lblMeasuredValue";
            this._lblMeasuredValue.Size = new System.Drawing.Size(225, 28);
            this._lblMeasuredValue.Text = "Old Value";
            // 
            // _lblSetValue
            // 
            this._lblSetValue.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this._lblSetValue.Location = new System.Drawing.Point(552, 197);
            this._lblSetValue.Name = "_lblSetValue";
            this._lblSetValue.Size = new System.Drawing.Size(225, 28);
            this._lblSetValue.Text = "New Calibration Value";
            this._lblSetValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblPerformed
            // 
            this._lblPerformed.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this._lblPerformed.Location = new System.Drawing.Point(249, 277);
            this._lblPerformed.Name = "_lblPerformed";
            this._lblPerformed.Size = new System.Drawing.Size(294, 38);
            this._lblPerformed.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _spnMeasVal
            // 
            this._spnMeasVal.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this._spnMeasVal.Enabled = false;
            this._spnMeasVal.FieldColor = System.Drawing.Color.White;
            this._spnMeasVal.FocusedBorderColor = System.Drawing.Color.Black;
            this._spnMeasVal.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
            this._spnMeasVal.InternalHeader = "";
            this._spnMeasVal.Location = new System.Drawing.Point(5, 228);
            this._spnMeasVal.MouseDownColor = System.Drawing.Color.Beige;
            this._spnMeasVal.Name = "_spnMeasVal";
            this._spnMeasVal.NormalBorderColor = System.Drawing.Color.DimGray;
            this._spnMeasVal.NumberOfDecimals = SmartDeviceGUI.Controls.SpinNumericBox.NumberOfDecimalsEnum.dec5;
            this._spnMeasVal.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this._spnMeasVal.Precision = 4;
            this._spnMeasVal.Size = new System.Drawing.Size(225, 41);
            this._spnMeasVal.SpinColor = System.Drawing.Color.White;
            this._spnMeasVal.StartValue = new decimal(new int[] { 0, 0, 0, 0 });
            this._spnMeasVal.StepValue = new decimal(new int[] { 1, 0, 0, 196608 });
            this._spnMeasVal.TabIndex = 8;
            this._spnMeasVal.Text = "0,000";
            this._spnMeasVal.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this._spnMeasVal.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this._spnMeasVal.TextMarginBottom = 0;
            this._spnMeasVal.TextMarginLeft = 1;
            this._spnMeasVal.TextMarginRight = 10;
            this._spnMeasVal.TimeSpanValue = System.TimeSpan.Parse("00:00:00");
            this._spnMeasVal.UnitStr = null;
            this._spnMeasVal.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this._spnMeasVal.ValueMax = new decimal(new int[] { 1000000, 0, 0, 0 });
            this._spnMeasVal.ValueMin = new decimal(new int[] { 1000000, 0, 0, int.MinValue });
            // 
            // _btnNextStep
            // 
            this._btnNextStep.BackColor = System.Drawing.SystemColors.ControlLight;
            this._btnNextStep.Checked = false;
            this._btnNextStep.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this._btnNextStep.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this._btnNextStep.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this._btnNextStep.ImageName = "Blank_225x38";
            this._btnNextStep.Location = new System.Drawing.Point(549, 321);
            this._btnNextStep.Name = "_btnNextStep";
            this._btnNextStep.Size = new System.Drawing.Size(225, 38);
            this._btnNextStep.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this._btnNextStep.TabIndex = 7;
            this._btnNextStep.Text = "Next";
            this._btnNextStep.Click += new System.EventHandler(this._btnNextStep_Click);
            // 
            // _btnPrevStep
            // 
            this._btnPrevStep.BackColor = System.Drawing.SystemColors.ControlLight;
            this._btnPrevStep.Checked = false;
            this._btnPrevStep.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this._btnPrevStep.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this._btnPrevStep.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this._btnPrevStep.ImageName = "Blank_225x38";
            this._btnPrevStep.Location = new System.Drawing.Point(5, 321);
            this._btnPrevStep.Name = "_btnPrevStep";
            this._btnPrevStep.Size = new System.Drawing.Size(225, 38);
            this._btnPrevStep.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this._btnPrevStep.TabIndex = 6;
            this._btnPrevStep.Text = "Previous";
            this._btnPrevStep.Click += new System.EventHandler(this._btnPrevStep_Click);
            // 
            // _btnSet
            // 
            this._btnSet.BackColor = System.Drawing.SystemColors.ControlLight;
            this._btnSet.Checked = false;
            this._btnSet.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this._btnSet.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this._btnSet.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this._btnSet.ImageName = "Blank_225x38";
            this._btnSet.Location = new System.Drawing.Point(549, 277);
            this._btnSet.Name = "_btnSet";
            this._btnSet.Size = new System.Drawing.Size(225, 38);
            this._btnSet.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this._btnSet.TabIndex = 3;
            this._btnSet.Text = "Set";
            this._btnSet.Click += new System.EventHandler(this._btnSet_Click);
            // 
            // _spnSetValue
            // 
            this._spnSetValue.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this._spnSetValue.Enabled = false;
            this._spnSetValue.FieldColor = System.Drawing.Color.White;
            this._spnSetValue.FocusedBorderColor = System.Drawing.Color.Black;
            this._spnSetValue.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
            this._spnSetValue.InternalHeader = "";
            this._spnSetValue.Location = new System.Drawing.Point(549, 228);
            this._spnSetValue.MouseDownColor = System.Drawing.Color.Beige;
            this._spnSetValue.Name = "_spnSetValue";
            this._spnSetValue.NormalBorderColor = System.Drawing.Color.DimGray;
            this._spnSetValue.NumberOfDecimals = SmartDeviceGUI.Controls.SpinNumericBox.NumberOfDecimalsEnum.dec5;
            this._spnSetValue.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this._spnSetValue.Precision = 4;
            this._spnSetValue.Size = new System.Drawing.Size(225, 41);
            this._spnSetValue.SpinColor = System.Drawing.Color.White;
            this._spnSetValue.StartValue = new decimal(new int[] { 0, 0, 0, 0 });
            this._spnSetValue.StepValue = new decimal(new int[] { 1, 0, 0, 196608 });
            this._spnSetValue.TabIndex = 0;
            this._spnSetValue.Text = "0,000";
            this._spnSetValue.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this._spnSetValue.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this._spnSetValue.TextMarginBottom = 0;
            this._spnSetValue.TextMarginLeft = 1;
            this._spnSetValue.TextMarginRight = 10;
            this._spnSetValue.TimeSpanValue = System.TimeSpan.Parse("00:00:00");
            this._spnSetValue.UnitStr = null;
            this._spnSetValue.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this._spnSetValue.ValueMax = new decimal(new int[] { 1500, 0, 0, 0 });
            this._spnSetValue.ValueMin = new decimal(new int[] { 1500, 0, 0, int.MinValue });
            // 
            // CalibrationUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(197, 211, 215);
            this.Controls.Add(this._lblPerformed);
            this.Controls.Add(this._lblSetValue);
            this.Controls.Add(this._lblMeasuredValue);
            this.Controls.Add(this._spnMeasVal);
            this.Controls.Add(this._btnNextStep);
            this.Controls.Add(this._btnPrevStep);
            this.Controls.Add(this._tbxDescription);
            this.Controls.Add(this._btnSet);
            this.Controls.Add(this._spnSetValue);
            this.Name = "CalibrationUC";
            this.Size = new System.Drawing.Size(780, 366);
            this.ResumeLayout(false);
        }

    }
}
