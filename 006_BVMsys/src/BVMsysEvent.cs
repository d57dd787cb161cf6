/*
 * Carries one notification from a chain's monitoring thread: the chain number, the kind of
 * occurrence, and optionally a clamp number, an exception and a text. Every constructor ends up in
 * the two-argument one, so Chain and Event are always set. Members that are not passed keep their
 * defaults: Clamp is 0, and Details and Text are null. All setters are private and used only by
 * the constructors, so an event does not change after it is queued.
 */
using System;

namespace BVMsys
{
    public class BVMsysEvent : EventArgs
    {
        public enum EvType
        {
            THREAD_DIED,
            EXCEPTION,
            RESET,
            ID_FAILED,
            INIT_FAILED,
            CLAMP_COUNT_CHANGED,
            CLAMP_CONNECT,
            CLAMP_NOT_REPLYING,
            CLAMP_UNAVAILABLE,
            SCAN_OK,
            SCAN_FAILED,
            READ_OK,
            LOOSE_CLAMP,
            READ_FAILED
        }

        /// <summary>
        /// Receives the chain's Nr, which is 1-based, so chain A reports 1.
        /// </summary>
        public int Chain { get; private set; }
        /// <summary>
        /// 0 when no clamp was given; clamp ids assigned by Chain start at 1.
        /// </summary>
        public int Clamp { get; private set; }

        public EvType Event { get; private set; }
        public Exception Details { get; private set; }
        public string Text { get; private set; }

        public BVMsysEvent(int chain, EvType e)
        {
            Chain = chain;
            Event = e;
        }

        public BVMsysEvent(int chain, EvType e, int clamp)
            : this(chain, e)
        {
            this.Clamp = clamp;
        }

        public BVMsysEvent(int chain, EvType e, Exception exception)
            : this(chain, e)
        {
            this.Details = exception;
        }

        public BVMsysEvent(int chain, EvType e, Exception exception, int clamp)
            : this(chain, e, exception)
        {
            this.Clamp = clamp;
        }

        public BVMsysEvent(int chain, EvType e, string text)
            : this(chain, e)
        {
            this.Text = text;
        }

        public BVMsysEvent(int chain, EvType e, string text, int clamp)
            : this(chain, e, text)
        {
            this.Clamp = clamp;
        }

        public BVMsysEvent(int chain, EvType e, Exception exception, string text)
            : this(chain, e, exception)
        {
            this.Text = text;
        }
    }
}
