using System.Collections.Generic;
using LogicPart;

namespace SmartDeviceGUI.ViewModel
{
    /// <summary>
    /// Status texts keyed by MsgID, with English defaults that Localize replaces. A single lazily
    /// built instance holds them.
    /// </summary>
    public class StatusMsg
    {
        private List<m> Ms;
        private static StatusMsg _instance;
        
        // Singleton for now
        private static StatusMsg Instance
        {
            get
            {
                // Creating the instance is not guarded by a lock, so first use from two threads
                // could build it twice.
                if (_instance == null)
                    _instance = new StatusMsg();
                return _instance;
            }
        }

        public static string Text(MsgID id)
        {
            // No_Message, and any id missing from the list, gives an empty string.
            if (id == MsgID.No_Message)
                return string.Empty;
            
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
            // Formatting is skipped for an empty text, so an unknown id never throws. A text
            // holding more placeholders than arguments throws FormatException.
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
            // Changes the context of the shared localizer as a side effect before the lookups.
            lng.Context = "STAT_MSG";
            foreach(m m in Instance.Ms)
            {
                m.Localize(lng);
            }
        }
        
        private StatusMsg()
        {
            // Entries such as "Cell {0} < Stop Limit" and "BVM {0} searching {1}" expect
            // arguments, so they must be read through the matching Text overload.
            Ms = new List<m>(){
                new m(MsgID.System_Ready, "Not Connected"),
                new m(MsgID.System_Initializing, "Getting Ready"),
                new m(MsgID.System_Idle, "Ready"),
                new m(MsgID.Board_Error, "Lost Boards"),
                new m(MsgID.Hard_Stop, "Emergency Stop"),
                new m(MsgID.FAN_Failure, "Fan Error"),
                new m(MsgID.Temp_Alarm, "Over Temp"),
                new m(MsgID.Temp_Turn_Off, "Temp Switch Open"),
                new m(MsgID.POST_Failed, "Post Failed"),
                new m(MsgID.Clamp_Lost, "Lost Clamp"),
                new m(MsgID.Power_Alarm, "Over Power"),
                new m(MsgID.Regulation_Failed, "Cannot Regulate"),
                new m(MsgID.Calculation_Failed, "Calculation Error"),
                new m(MsgID.Ext_Supply_Lost, "Lost Ext Volt"),
                new m(MsgID.WDT_Timeout, "WDT Timeout"),
                new m(MsgID.Low_Voltage, "due to Low Voltage"),
                new m(MsgID.Voltage_Too_High, "Internal Voltage Too High"),
                new m(MsgID.Transistor_Temp_Too_High, "Transistor Temp too High"),
                new m(MsgID.Protection_Heat, "Heat Protection Active"),
                new m(MsgID.Wrong_Polarity, "Wrong Polarity"),
                new m(MsgID.Wrong_Polarity_VSENSE, "Wrong Polarity VSENSE"),
                new m(MsgID.NotLoaded, "Not Loaded"),
                new m(MsgID.Idle, "Not Started"),
                new m(MsgID.Testing, "Running"),
                new m(MsgID.Paused, "Paused"),
                new m(MsgID.Paused_Power_Off, "Paused POFF"),
                new m(MsgID.Paused_HW, "Paused HW"),
                new m(MsgID.TIME_LIMIT, "Time Limit"),
                new m(MsgID.CAPACITY_LIMIT, "Capacity Limit"),
                new m(MsgID.VOLTAGE_LIMIT, "Voltage Limit"),
                new m(MsgID.INDIVIDUAL_VOLTAGE_LIMIT, "Cell {0} < Stop Limit"),
                new m(MsgID.Counting_On, "Stopped"),
                new m(MsgID.VOLTAGE_WARNING, "Voltage Warning"),
                new m(MsgID.CAPACITY_WARNING, "Capacity Warning"),
                new m(MsgID.TIME_WARNING, "Time Warning"),
                new m(MsgID.INDIVIDUAL_VOLTAGE_WARNING, "Cell {0} < Warning Limit"),
                new m(MsgID.INDIVIDUAL_VOLTAGE_WAIT, "Cell {0} is suspiciously low"),
                new m(MsgID.BVM_NOT_ENOUGH_FOUND, "BVM {0} searching {1}"),
                new m(MsgID.BVM_TOO_MANY_FOUND, "BVM {0} running {1}"),
                new m(MsgID.BVM_NOT_FOUND, "BVM {0} disconnected"),
                new m(MsgID.BVM_DID_NOT_RESPOND, "BVM {0} Com error {1}"),
                new m(MsgID.RECALIBRATE_FANS, "Fan Recalibration needed"),
                new m(MsgID.FAN_BLOCKED, "Fan Blocked"),
                new m(MsgID.Over_voltage, "Over Voltage"),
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
                defaultText = Text = defText;
            }
            
            public void Localize(Localization.Localizer lng)
            {
                // The lookup key is "STATMSG_" plus the enum name, so renaming an enum member
                // changes its key. The English default is passed as the fallback text.
                Text = lng.GetText("STATMSG_" + Id.ToString(), defaultText);
            }
        }
    }
}
