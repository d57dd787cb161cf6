/*
 * Static front end for modal message boxes. Each Show overload fills in defaults (no caption, OK
 * button, no icon) and hands a new MsgBoxForm to ExecDialog, which centres, shows and returns its
 * DialogResult. ShowFatalError opens a button-less Hand dialog that reopens whenever it loses
 * activation.
 */
using System.Windows.Forms;
using System.Drawing;

namespace SmartDeviceGUI.Tools
{
   

    public class MsgBox
    {
        public enum Buttons { OK, OKCancel, RetryCancel, YesNo, None };
        /// <summary>
        /// Hold the last fatal text so mb_Deactivate can rebuild the same dialog; only
        /// ShowFatalError writes them.
        /// </summary>
        static string Message = string.Empty;
        static string Caption = string.Empty;

        public static DialogResult Show(string msg)
        {
            return ExecDialog(new MsgBoxForm(msg, null, Buttons.OK, MessageBoxIcon.None,false));
        }
        public static DialogResult Show(string msg, string caption)
        {
            return ExecDialog(new MsgBoxForm(msg, caption, Buttons.OK, MessageBoxIcon.None,false));
        }
        public static DialogResult Show(string msg, MessageBoxIcon mbi)
        {
            return ExecDialog(new MsgBoxForm(msg, null, Buttons.OK, mbi,false));
        }
        public static DialogResult Show(string msg, string caption, MessageBoxIcon mbi)
        {
            return ExecDialog(new MsgBoxForm(msg, caption, Buttons.OK, mbi,false));
        }
       
       
        public static DialogResult Show(string msg, MessageBoxIcon mbi, Buttons b)
        {
            return ExecDialog(new MsgBoxForm(msg, null, b, mbi,false));
        }
        public static DialogResult Show(string msg, string caption, MessageBoxIcon mbi, Buttons b)
        {
            return ExecDialog(new MsgBoxForm(msg, caption, b, mbi,false));
        }

        public static void ShowFatalError(string msg,string caption)
        {        
            Message = msg;
            Caption = caption;
            ExecDialog(new MsgBoxForm(msg, caption, Buttons.None, MessageBoxIcon.Hand,true));
        }

        static DialogResult ExecDialog(MsgBoxForm mb)
        {
            // Centres against a fixed 640x480 area: a 400x200 form lands at (120, 140).
            int x = (640 - mb.Width) / 2;
            int y = (480 - mb.Height) / 2;

            mb.Location = new Point(x,y);
            
            // Only button-less dialogs get the reopen handler.
            if (mb.ButtonConfig == Buttons.None)
            {
                mb.Deactivate += new System.EventHandler(mb_Deactivate);
            }
            mb.ShowDialog();
            return mb.DialogResult;
        }

        static void mb_Deactivate(object sender, System.EventArgs e)
        {
            // Each deactivation opens another modal copy, nested inside the ShowDialog call
            // already running.
            ExecDialog(new MsgBoxForm(Message, Caption, Buttons.None, MessageBoxIcon.Hand, true));
        }
    }
}
