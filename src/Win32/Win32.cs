using System;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace ClipboardFix.Win32
{
    /// <summary>
    /// Signature of a window procedure that takes the handle, message, wParam and lParam.
    /// </summary>
    public delegate int WindowProcDelegate(IntPtr hw, IntPtr uMsg, IntPtr wParam, IntPtr lParam);

    /// <summary>
    /// Window messages that ListBoxSync reacts to.
    /// </summary>
    public enum Msgs
    {
        WM_VSCROLL = 0x0115,
        WM_MOUSEWHEEL = 0x020A
    }
}
