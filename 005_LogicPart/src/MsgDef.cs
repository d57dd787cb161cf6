/*
 * Describes a notification message: its identifier, type, importance, whether the user must
 * confirm it, and an optional pause reason.
 */
using System;

namespace LogicPart
{
    public class MsgDef
    {
        public MsgID Msg { get; private set; }
        public NotificationType Type { get; private set; }
        public int Importance { get; private set; }
        public bool ToBeConfirmed { get; private set; }
        public REASON? Pause { get; private set; }

        public MsgDef(MsgID msg, int importance, bool confirm, NotificationType type)
        {
            Msg = msg;
            Importance = importance;
            ToBeConfirmed = confirm;
            Type = type;
        }

        /// <summary>
        /// Defaults the type to Error; Pause stays null.
        /// </summary>
        public MsgDef(MsgID msg, int importance, bool confirm)
            : this(msg, importance, confirm, NotificationType.Error) { }

        /// <summary>
        /// An Info message that needs no confirmation.
        /// </summary>
        public MsgDef(MsgID msg, int importance)
            : this(msg, importance, false, NotificationType.Info) { }

        /// <summary>
        /// Confirmation is derived: any non-Info type or any pause reason requires it, so Info with
        /// a pause reason still needs confirming.
        /// </summary>
        public MsgDef(MsgID msg, int importance, NotificationType type, REASON? pause)
        {
            Msg = msg;
            Importance = importance;
            Type = type;
            ToBeConfirmed = Type != NotificationType.Info || pause.HasValue;
            Pause = pause;
        }
        public MsgDef(MsgID msg, int importance, NotificationType type)
            : this(msg, importance, type, null) { }
    }
}
