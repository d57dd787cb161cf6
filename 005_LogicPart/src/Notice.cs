/*
 * Holds one active notification: a message definition that supplies importance, type and
 * confirmation rule, plus the key it is stored under, optional numeric arguments and flags. The
 * notifier keeps these in a sorted list and updates them in place by key. It hands out clones, so
 * readers get a snapshot that later updates leave alone.
 */
using System;
using BVMsys;
using LogicPart.Model;
using Evlevex;
using System.Windows;

namespace LogicPart
{
    public class Notice : IComparable,Notification
    {
        private bool hasBeenConfirmed = false;
        private MsgDef msgDef;
        public string Id { get; private set; }
        public Int32 Importance { get { return msgDef.Importance; } }
        public MsgID Msg { get { return msgDef.Msg; } }
        public NotificationType Type { get { return msgDef.Type; } }
        public int Argc { get { return Args == null ? 0 : Args.Length; } }
        public object[] Args { get; private set; }
        public int Nr { get; private set; }
        public int Chain { get; private set; }
        public bool ToBeConfirmed { get { return msgDef.ToBeConfirmed; } }
        /// <summary>
        /// True only for definitions that require confirmation and only until Confirm is called;
        /// CompareTo keeps such notices at the front.
        /// </summary>
        public bool NeedConfirmation { get { return ToBeConfirmed && !hasBeenConfirmed; } }
        public bool CausedPause { get; set; }
        public bool Updated { get; set; }

        public override string ToString()
        {
            // Gives for example "[600.FanError.FanError.-]": importance, key, message ID, then +
            // or - for CausedPause.
            return "[" + this.Importance + "." + this.Id + "." + this.msgDef.Msg + (this.CausedPause ? ".+" : ".-") +"]";
        }

        public Notice(string id, MsgDef md, object[] args, bool causedPause)
        {
            Id = id;
            msgDef = md;
            CausedPause = causedPause;
            Updated = true;
            if (args != null && args.Length > 0) Args = args;
        }
        public Notice(string id, MsgDef md, int nr, int chain, bool causedPause)
        {
            Id = id;
            msgDef = md;
            // chain 2 with nr 0 gives {2, 0}; chain 0 with nr 5 gives {5}; chain 0 with nr 0 gives
            // null, so Argc is 0.
            Args = chain > 0 && nr > -1 ? new object[] { chain, nr } :
                   chain > 0 ? new object[] { chain } :
                   nr > 0 ? new object[] { nr } : 
                   null;

            Nr = nr;
            Chain = chain;
            CausedPause = causedPause;
            Updated = true;
        }
        public Notice(string id, MsgDef md, int nr, int chain) : this(id, md, nr, chain, false) { }
        public Notice(string id, MsgDef md) : this(id, md, 0, 0) { }
        internal Notice Clone()
        {
            // Copying Args and the confirmation flag afterwards overrides what the chained
            // constructor computed or reset.
            return new Notice(Id, msgDef, Nr, Chain, CausedPause) { hasBeenConfirmed = hasBeenConfirmed, Args = Args };
        }

        /// <summary>
        /// Changes the definition and numbers in place; Args, Updated and the confirmation state
        /// are left as they were.
        /// </summary>
        public void Update(MsgDef md, int nr, int chain, bool causedPause)
        {
            msgDef = md;
            CausedPause = causedPause;
            Nr = nr;
            Chain = chain;
        }
        public void Update(MsgDef md, int nr, int chain)
        {
            Update(md, nr, chain, false);
        }
        public void Update(MsgDef md)
        {
            Update(md, 0, 0);
        }

        public bool Match(string id) { return Id.Equals(id); }

        public void Confirm()
        {
            hasBeenConfirmed = true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        /// <summary>
        /// Notices needing confirmation come first, then higher Importance: comparing 600 against
        /// 400 returns -200, so the 600 notice sorts ahead.
        /// </summary>
        public int CompareTo(object obj)
        {
            var comp = (Notice)obj;
            if (comp.NeedConfirmation != this.NeedConfirmation)
            {
                return NeedConfirmation ? -1 : 1;
            }
            else
            {
                return comp.Importance - this.Importance;
            }
        }
    }
}
