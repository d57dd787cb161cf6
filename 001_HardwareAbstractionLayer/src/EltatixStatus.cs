using System.Collections.Specialized;
using System.Text;

namespace HardwareAbstractionLayer
{
    /// <summary>
    /// Representation of the status flags returned by the Eltatix backend.
    /// </summary>
    public struct EltatixStatus
    {
        private BitVector32 bitVector32;

        #region Bit masks

        /// <summary>
        /// Each mask is the next bit after the previous one, so CONNECTED is bit 0 and OVER_VOLTAGE
        /// is bit 22. Reordering these lines or inserting one changes the meaning of every value
        /// built earlier and changes the ToString output.
        /// </summary>
        private static readonly int CONNECTED = BitVector32.CreateMask();
        private static readonly int READY = BitVector32.CreateMask(CONNECTED);
        private static readonly int EXTVOLT = BitVector32.CreateMask(READY);
        private static readonly int EMERGENCY_STOP = BitVector32.CreateMask(EXTVOLT);
        private static readonly int FAN_ERROR = BitVector32.CreateMask(EMERGENCY_STOP);
        private static readonly int TEMP_SWITCH_OPEN = BitVector32.CreateMask(FAN_ERROR);
        private static readonly int OVERTEMP = BitVector32.CreateMask(TEMP_SWITCH_OPEN);
        private static readonly int POST_FAILED = BitVector32.CreateMask(OVERTEMP);
        private static readonly int LOST_CLAMP = BitVector32.CreateMask(POST_FAILED);
        private static readonly int OVER_POWER = BitVector32.CreateMask(LOST_CLAMP);
        private static readonly int OVER_DUTY = BitVector32.CreateMask(OVER_POWER);
        private static readonly int LOST_EXTVOLT = BitVector32.CreateMask(OVER_DUTY);
        private static readonly int LOST_BOARDS = BitVector32.CreateMask(LOST_EXTVOLT);
        private static readonly int CALC_ERROR = BitVector32.CreateMask(LOST_BOARDS);
        private static readonly int DISC_STATUS_WD_TIMEOUT = BitVector32.CreateMask(CALC_ERROR);
        private static readonly int WRONG_POLARITY = BitVector32.CreateMask(DISC_STATUS_WD_TIMEOUT);
        private static readonly int VCM_VINT_DIFF = BitVector32.CreateMask(WRONG_POLARITY);
        private static readonly int T2M_TOO_HIGH = BitVector32.CreateMask(VCM_VINT_DIFF);
        private static readonly int HEAT_PROTECT = BitVector32.CreateMask(T2M_TOO_HIGH);
        private static readonly int WRONG_POLARITY_EXT = BitVector32.CreateMask(HEAT_PROTECT);
        private static readonly int FAN_RECALIBRATION_NEEDED = BitVector32.CreateMask(WRONG_POLARITY_EXT);
        private static readonly int FAN_BLOCKED_ERR = BitVector32.CreateMask(FAN_RECALIBRATION_NEEDED);
        private static readonly int OVER_VOLTAGE = BitVector32.CreateMask(FAN_BLOCKED_ERR);
        #endregion

        #region Public properties

        /// <summary>
        /// The connection to the Eltatix backend is OK.
        /// </summary>
        public bool Connected { get { return bitVector32[CONNECTED]; } }

        /// <summary>
        /// Ready has been set high by the Eltatix backend. We are open for
        /// business.
        /// </summary>
        public bool Ready { get { return bitVector32[READY]; } }

        /// <summary>
        /// External voltage is present (this is overtaken by LostExtVolt).
        /// </summary>
        public bool ExtVolt { get { return bitVector32[EXTVOLT]; } }

        /// <summary>
        /// Emergency stop is on.
        /// </summary>
        public bool EmergencyStop { get { return bitVector32[EMERGENCY_STOP]; } }

        /// <summary>
        /// Detected fan error.
        /// </summary>
        public bool FanError { get { return bitVector32[FAN_ERROR]; } }

        /// <summary>
        /// Temperature switch open.
        /// </summary>
        public bool TempSwitchOpen { get { return bitVector32[TEMP_SWITCH_OPEN]; } }

        /// <summary>
        /// The Eltatix board is overheated.
        /// </summary>
        public bool OverTemp { get { return bitVector32[OVERTEMP]; } }

        /// <summary>
        /// POST failed. There is a good chance that the backend is not working
        /// nicely.
        /// </summary>
        public bool PostFailed { get { return bitVector32[POST_FAILED]; } }

        /// <summary>
        /// We lost clamping. If the clamping is lost in the middle of a shot or
        /// during charging, the Eltatix backend stops charging.
        /// </summary>
        public bool LostClamp { get { return bitVector32[LOST_CLAMP]; } }

        /// <summary>
        /// The board is overpowered.
        /// </summary>
        public bool OverPower { get { return bitVector32[OVER_POWER]; } }

        /// <summary>
        /// We require a too high duty cycle.
        /// </summary>
        public bool OverDuty { get { return bitVector32[OVER_DUTY]; } }

        /// <summary>
        /// External voltage is lost. This is also used as external voltage
        /// present...so if ExtVolt is false, then this is always true.
        /// </summary>
        public bool LostExtVolt { get { return bitVector32[LOST_EXTVOLT]; } }

        /// <summary>
        /// Some boards are lost. Probably the same as "lost clamping" in
        /// practice.
        /// </summary>
        public bool LostBoards { get { return bitVector32[LOST_BOARDS]; } }

        /// <summary>
        /// The backend has encountered a calculation error.
        /// </summary>
        public bool CalcError { get { return bitVector32[CALC_ERROR]; } }

        /// <summary>
        /// The watchdog has timed out. There is a good chance that the backend
        /// isn't running or that heartbeats are no longer accepted by the
        /// driver.
        /// </summary>
        public bool WDTimeout { get { return bitVector32[DISC_STATUS_WD_TIMEOUT]; } }

        /// <summary>
        /// Wrong polarity.
        /// </summary>
        public bool WrongPolarity { get { return bitVector32[WRONG_POLARITY]; } }

        /// <summary>
        /// The vcm is larger than vint!
        /// </summary>
        public bool VcmLargerThanVint { get { return bitVector32[VCM_VINT_DIFF]; } }

        /// <summary>
        /// Temperature to magnet too high - heat protection triggering.
        /// </summary>
        public bool T2MTooHigh { get { return bitVector32[T2M_TOO_HIGH]; } }

        /// <summary>
        /// Heat protection - cooling required.
        /// </summary>
        public bool HeatProtect { get { return bitVector32[HEAT_PROTECT]; } }

        /// <summary>
        /// External volt has incorrect polarity.
        /// </summary>
        public bool WrongPolarityExt { get { return bitVector32[WRONG_POLARITY_EXT]; } }

        /// <summary>
        /// The fan current is too low - recalibration needed.
        /// </summary>
        public bool FanRecalNeeded { get { return bitVector32[FAN_RECALIBRATION_NEEDED]; } }

        /// <summary>
        /// The fan current is too low - the fan may be blocked.
        /// </summary>
        public bool FanBlockedError { get { return bitVector32[FAN_BLOCKED_ERR]; } }

        /// <summary>
        /// The storage capacitors have been overcharged! A shot larger than MaxEnergy
        /// was configured.
        /// </summary>
        public bool OverVoltage { get { return bitVector32[OVER_VOLTAGE]; } }

        #endregion

        #region Constructor

        /// <summary>
        /// Short form: ExtVolt and every flag from PostFailed onward stay false. ExtVolt false
        /// makes ToString start with "i".
        /// </summary>
        public EltatixStatus(
            bool connected,
            bool ready,
            bool emergencyStop,
            bool fanError,
            bool tempSwitchOpen,
            bool overTemp)
        {
            // A fresh BitVector32 is zero, so any flag not assigned here reads false.
            bitVector32 = new BitVector32();

            bitVector32[CONNECTED] = connected;
            bitVector32[READY] = ready;

            bitVector32[EMERGENCY_STOP] = emergencyStop;
            bitVector32[FAN_ERROR] = fanError;
            bitVector32[TEMP_SWITCH_OPEN] = tempSwitchOpen;
            bitVector32[OVERTEMP] = overTemp;
        }

        public EltatixStatus(
            bool connected,
            bool ready,
            bool extVolt,
            bool emergencyStop,
            bool fanError,
            bool tempSwitchOpen,
            bool overTemp,
            bool postFailed,
            bool lostClamp,
            bool overPower,
            bool overDuty,
            bool lostExtVolt,
            bool lostBoards,
            bool calcError,
            bool wdTimeout,
            bool wrongPolarity,
            bool vcmLargerThanVint,
            bool t2mTooHigh,
            bool heatProtection,
            bool wrongPolarityExt,
            bool fanRecalNeeded,
            bool fanBlockedError,
            bool overVoltage)
        {
            bitVector32 = new BitVector32();

            bitVector32[CONNECTED] = connected;
            bitVector32[READY] = ready;
            bitVector32[EXTVOLT] = extVolt;
            bitVector32[EMERGENCY_STOP] = emergencyStop;
            bitVector32[FAN_ERROR] = fanError;
            bitVector32[TEMP_SWITCH_OPEN] = tempSwitchOpen;
            bitVector32[OVERTEMP] = overTemp;
            bitVector32[POST_FAILED] = postFailed;
            bitVector32[LOST_CLAMP] = lostClamp;
            bitVector32[OVER_POWER] = overPower;
            bitVector32[OVER_DUTY] = overDuty;
            bitVector32[LOST_EXTVOLT] = lostExtVolt;
            bitVector32[LOST_BOARDS] = lostBoards;
            bitVector32[CALC_ERROR] = calcError;
            bitVector32[DISC_STATUS_WD_TIMEOUT] = wdTimeout;
            bitVector32[WRONG_POLARITY] = wrongPolarity;

            bitVector32[VCM_VINT_DIFF] = vcmLargerThanVint;
            bitVector32[T2M_TOO_HIGH] = t2mTooHigh;
            bitVector32[HEAT_PROTECT] = heatProtection;
            bitVector32[WRONG_POLARITY_EXT] = wrongPolarityExt;

            bitVector32[FAN_RECALIBRATION_NEEDED] = fanRecalNeeded;
            bitVector32[FAN_BLOCKED_ERR] = fanBlockedError;

            bitVector32[OVER_VOLTAGE] = overVoltage;
        }
        #endregion

        #region ValueType members

        public override bool Equals(object obj)
        {
            // Any value that is not a EltatixStatus, including null, goes to ValueType.Equals,
            // which returns false for it.
            if (!(obj is EltatixStatus))
                return base.Equals(obj);
            // Two statuses are equal only when all 32 bits match, including bits that no mask
            // uses.
            return bitVector32.Data == ((EltatixStatus)obj).bitVector32.Data;
        }

        public override int GetHashCode()
        {
            // Hashes the same bits that Equals compares, so equal statuses give equal hashes.
            return bitVector32.GetHashCode();
        }

        public static bool operator == (EltatixStatus left, EltatixStatus right)
        {
            // object.Equals boxes both sides and ends up in the override above, so == compares
            // bits, not references.
            return object.Equals(left, right);
        }

        public static bool operator !=(EltatixStatus left, EltatixStatus right)
        {
            return !object.Equals(left, right);
        }

        /// <summary>
        /// Compact summary. Each flag gets a sign plus a letter whose case also changes: lower case
        /// means the normal state and upper case means the state worth noticing, so "-C" is
        /// disconnected and "+E" is emergency stop. The first character is "x" when external
        /// voltage is present and "i" when it is not. Example with only Connected and Ready set:
        /// "i+c+r-e-f-t-o-p-4-b".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(ExtVolt ? "x" : "i");
            sb.Append(Connected ? "+c" : "-C");
            sb.Append(Ready ? "+r" : "-R");
            sb.Append(EmergencyStop ? "+E" : "-e");
            sb.Append(FanError ? "+F" : "-f");
            sb.Append(TempSwitchOpen ? "+T" : "-t");
            sb.Append(OverTemp ? "+O" : "-o");
            sb.Append(PostFailed ? "+P" : "-p");
            // LostClamp, OverPower, OverDuty and LostExtVolt are folded into one "4" marker, so
            // the string cannot tell which of them is set. Flags after LostBoards do not appear at
            // all.
            sb.Append((LostClamp || OverPower || OverDuty || LostExtVolt) ? "+4" : "-4");
            sb.Append(LostBoards ? "+B" : "-b");
            return sb.ToString();
        }
        #endregion
    }
}
