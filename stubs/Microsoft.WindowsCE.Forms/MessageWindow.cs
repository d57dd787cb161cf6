// Stand-in for Microsoft.WindowsCE.Forms, the Compact Framework's own Windows CE forms library:
// only MessageWindow (a hidden window whose messages go to an overridable WndProc) and its Message,
// as the panel's device-change window uses them. Here the hidden window is a NativeWindow, so it
// gets what the windowing system sends to it; the desktop sends it no device-change messages.
using System;
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
    public struct Message
    {
        public int Msg;
        public IntPtr WParam;
        public IntPtr LParam;
    }

    public class MessageWindow : NativeWindow
    {
        public MessageWindow()
        {
            CreateHandle(new CreateParams { Caption = "" });
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            Message message = new Message { Msg = m.Msg, WParam = m.WParam, LParam = m.LParam };
            WndProc(ref message);
            base.WndProc(ref m);
        }

        protected virtual void WndProc(ref Message m)
        {
        }
    }
}
