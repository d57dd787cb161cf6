using System.Windows.Forms;

namespace SmartDevice
{
    /// <summary>
    /// Sends the panel's navigation keys (right, left and select) to the focused control, as the
    /// monkey test presses them.
    /// </summary>
    static class KeySender
    {
        public static void Right()
        {
            SendKeys.SendWait("{RIGHT}");
        }

        public static void Left()
        {
            SendKeys.SendWait("{LEFT}");
        }

        public static void Select()
        {
            SendKeys.SendWait("{ENTER}");
        }
    }
}
