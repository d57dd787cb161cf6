/*
 * Maps each MsgID to a status message text, kept in one lazily created instance that holds a list
 * of entries with English defaults. Text looks an id up, and its overloads fill in string.Format
 * placeholders. Localize replaces every entry's text from a Localizer, and it may be called again
 * at any time because each entry keeps its default. All access goes through the static methods,
 * which create the instance on first use.
 */
using System.Collections.Generic;
using LogicPart;

namespace SmartDeviceGUI.ViewModel
{
    public class StatusMsg
    {
        private List<m> Ms;
        private static StatusMsg _instance;
        
        // Singleton for now
        private static StatusMsg Instance
        {
            // The instance and its list are built on the first call to any static method that
            // touches Instance.
            get
            {
                if (_instance == null)
                    _instance = new StatusMsg();
                return _instance;
            }
        }

        public static string Text(MsgID id)
        {
            // None, and any id missing from the list, gives an empty string.
            if (id == MsgID.None)
                return string.Empty;
            
            // Linear scan: if an id were listed twice, the first entry would win.
            foreach (var m in Instance.Ms)
            {
                if (m.Id == id)
                    return m.Text;
            }
            return string.Empty;
        }

        public static string Text(MsgID id, object arg) 
        { 
            string t = Text(id); 
            // An unknown id gives an empty string without formatting. Otherwise the arguments must
            // cover the text's placeholders: PausedCellVoltage with 3 gives "Cell 3 < Stop Limit",
            // while BvmChainSearching with one argument makes string.Format throw a
            // FormatException.
            return t.Length == 0 ? t : string.Format(t, arg);
        }
        public static string Text(MsgID id, object arg0, object arg1) 
        {
            string t = Text(id);
            return t.Length == 0 ? t : string.Format(t, arg0, arg1);
        }
        public static string Text(MsgID id, object[] args) 
        {
            string t = Text(id);
            return t.Length == 0 ? t : string.Format(t, args);
        }
        public static void Localize(Localization.Localizer lng)
        {
            // The Context set here stays on the localizer after the call returns.
            lng.Context = "STAT_MSG";
            foreach(m m in Instance.Ms)
            {
                m.Localize(lng);
            }
        }
        
        /// <summary>
        /// Order in this list only decides lookup order in Text. Texts with {0} or {1} expect
        /// arguments through the formatting overloads.
        /// </summary>
        private StatusMsg()
        {
            Ms = new List<m>(){
                new m(MsgID.NotConnected, "Not Connected"),
                new m(MsgID.GettingReady, "Getting Ready"),
                new m(MsgID.Ready, "Ready"),
                new m(MsgID.LostBoards, "Lost Boards"),
                new m(MsgID.EmergencyStop, "Emergency Stop"),
                new m(MsgID.FanError, "Fan Error"),
                new m(MsgID.OverTemp, "Over Temp"),
                new m(MsgID.TempSwitchOpen, "Temp Switch Open"),
                new m(MsgID.PostFailed, "Post Failed"),
                new m(MsgID.LostClamp, "Lost Clamp"),
                new m(MsgID.OverPower, "Over Power"),
                new m(MsgID.OverDuty, "Cannot Regulate"),
                new m(MsgID.CalcError, "Calculation Error"),
                new m(MsgID.LostExtVolt, "Lost Ext Volt"),
                new m(MsgID.WDTimeout, "WDT Timeout"),
                new m(MsgID.PausedNotConnected, "due to Low Voltage"),
                new m(MsgID.VcmVintDiff, "Internal Voltage Too High"),
                new m(MsgID.T2MTooHigh, "Transistor Temp too High"),
                new m(MsgID.HeatProtection, "Heat Protection Active"),
                new m(MsgID.WrongPolarity, "Wrong Polarity"),
                new m(MsgID.WrongPolarityExt, "Wrong Polarity VSENSE"),
                new m(MsgID.NotLoaded, "Not Loaded"),
                new m(MsgID.NotStarted, "Not Started"),
                new m(MsgID.Running, "Running"),
                new m(MsgID.Paused, "Paused"),
                new m(MsgID.PausedPOFF, "Paused POFF"),
                new m(MsgID.PausedHW, "Paused HW"),
                new m(MsgID.PausedTime, "Time Limit"),
                new m(MsgID.PausedCapacity, "Capacity Limit"),
                new m(MsgID.PausedVoltage, "Voltage Limit"),
                new m(MsgID.PausedCellVoltage, "Cell {0} < Stop Limit"),
                new m(MsgID.Stopped, "Stopped"),
                new m(MsgID.VoltageWarning, "Voltage Warning"),
                new m(MsgID.CapacityWarning, "Capacity Warning"),
                new m(MsgID.TimeWarning, "Time Warning"),
                new m(MsgID.CellWarning, "Cell {0} < Warning Limit"),
                new m(MsgID.CellSuspicious, "Cell {0} is suspiciously low"),
                new m(MsgID.BvmChainSearching, "BVM {0} searching {1}"),
                new m(MsgID.BvmChainRunning, "BVM {0} running {1}"),
                new m(MsgID.BvmChainDisconnected, "BVM {0} disconnected"),
                new m(MsgID.ClampComError, "BVM {0} Com error {1}"),
                new m(MsgID.FanRecalibrationNeeded, "Fan Recalibration needed"),
                new m(MsgID.FanBlockedError, "Fan Blocked"),
                new m(MsgID.OverVoltage, "Over Voltage"),
            };
        }

        private class m
        {
            public MsgID Id { get; private set; }
            public string Text { get; private set; }
            private string defaultText;

            public m(MsgID id, string defText)
            {
                Id = id;
                // defaultText is kept apart from Text so that every Localize call starts from the
                // English default rather than a previous translation.
                defaultText = Text = defText;
            }
            
            public void Localize(Localization.Localizer lng)
            {
                // The key is the prefix plus the enum name. For example, OverDuty uses
                // "STATMSG_OverDuty", with "Cannot Regulate" passed as the default.
                Text = lng.GetText("STATMSG_" + Id.ToString(), defaultText);
            }
        }
    }
}
