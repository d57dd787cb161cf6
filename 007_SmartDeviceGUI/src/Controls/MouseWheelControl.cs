namespace SmartDeviceGUI.Controls
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Add wheel mouse support to contols that don't have native support, such as the spin numeric and others
    /// </summary>
    public class MouseWheelControl : Control
    {
        /// <summary>
        /// These are the standard Win32 values for the window-procedure slot and the mouse
        /// messages. WHEEL_DELTA is the size of one wheel notch.
        /// </summary>
        private const int GWL_WNDPROC = -4;
        private const uint WM_LBUTTONUP = 0x202;
        private const uint WM_MBUTTONDOWN = 0x0207;
        private const uint WM_MOUSEWHEEL = 0x020A;
        private const short WHEEL_DELTA = 120;
        /// <summary>
        /// This is global for every instance and is checked only when a handle is created. It must
        /// be set before controls create their handles, or the subclassing is never installed.
        /// </summary>
        public static bool Aware;
        private IntPtr lpPrevWndFunc = IntPtr.Zero;
        /// <summary>
        /// A reference to the delegate is kept in a field so it cannot be garbage-collected while
        /// native code still holds the function pointer made from it.
        /// </summary>
        private WindowProc newWndFunc;

        /// <summary>
        /// Exported functions
        /// </summary>
        [DllImport("User32.dll")]
        private static extern IntPtr SetWindowLong(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

        [DllImport("User32.dll")]
        private static extern int CallWindowProc(IntPtr lpPrevWndFunc, IntPtr hWnd, uint Msg, uint wParam, int lParam);

        private delegate int WindowProc(IntPtr hWnd, uint Msg, uint wParam, int lParam);

        /// <summary>
        /// Windows procedure
        /// </summary>
        /// <param name="hWnd">handle</param>
        /// <param name="uMsg">message id</param>
        /// <param name="wParam">parameter</param>
        /// <param name="lParam">parameter</param>
        /// <returns>CallWindowProc</returns>
        protected virtual int WndProc(IntPtr hWnd, uint uMsg, uint wParam, int lParam)
        {
            switch (uMsg)
            {
                case WM_MOUSEWHEEL:
                    // The signed high word of wParam carries the wheel movement. Only its sign is
                    // used, so one message produces one key step whatever the notch count.
                    int delta = GET_WHEEL_DELTA_WPARAM(wParam);
                    if (delta > 0)
                    {
                        // Turning the wheel forward maps to Left, and turning it backward maps to
                        // Right. Subclasses handle these as ordinary arrow keys.
                        this.OnKeyDown(new KeyEventArgs(Keys.Left));
                    }

                    if (delta < 0)
                    {
                        this.OnKeyDown(new KeyEventArgs(Keys.Right));
                    }

                    break;
            }
            // Every message, including the wheel message already handled above, is passed on to
            // the previous window procedure.
            return CallWindowProc(this.lpPrevWndFunc, hWnd, uMsg, wParam, lParam);
        }

        /// <summary>
        /// Create a delegate for our windows proc
        /// </summary>
        /// <param name="e">args</param>
        protected override void OnHandleCreated(System.EventArgs e)
        {
            if (Aware)
            {
                // we are aware of pocket PC mouse wheel - proceed with our custom handling
                this.lpPrevWndFunc = SetWindowLong(this.Handle, GWL_WNDPROC, Marshal.GetFunctionPointerForDelegate(this.newWndFunc = new WindowProc(this.WndProc)));
            }

            base.OnHandleCreated(e);
        }

        /// <summary>
        /// Restore our windows proc function
        /// </summary>
        /// <param name="e">event args</param>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // The procedure is restored only if this instance replaced it. When Aware was false,
            // nothing is undone.
            if (this.lpPrevWndFunc != IntPtr.Zero)
            {
                SetWindowLong(this.Handle, GWL_WNDPROC, this.lpPrevWndFunc);
            }

            base.OnHandleDestroyed(e);
        }

        #region INLINE FUNCTIONS

        private static ushort HIWORD(uint dwValue)
        {
            return (ushort)(dwValue >> 16);
        }

        private static short GET_WHEEL_DELTA_WPARAM(uint wParam)
        {
            // The cast keeps the sign. For example, a high word of 0xFF88 becomes -120, one notch
            // backward.
            return (short)HIWORD(wParam);
        }
        #endregion
    }
}
