using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SelveLor.Global
{
    /// <summary>
    /// The two user32 calls of the screens' mouse-wheel filters (PreFilterMessage), done by Windows Forms itself so
    /// that they work under Mono as well, which has no WindowFromPoint and whose SendMessage does nothing.
    /// </summary>
    public static class User32
    {
        /// <summary>
        /// The handle of the innermost visible, enabled control of the program's open forms under the mouse;
        /// IntPtr.Zero when it is over none. The mouse is where the wheel turned: pt is not read, since under Mono
        /// a wheel message carries the point in the window under the mouse, not on the screen.
        /// </summary>
        public static IntPtr WindowFromPoint(Point pt)
        {
            pt = Control.MousePosition;
            foreach (Form form in Application.OpenForms.Cast<Form>().Reverse())
                if (form.Visible && form.Bounds.Contains(pt))
                {
                    Control at = form;
                    for (Control child; (child = at.GetChildAtPoint(at.PointToClient(pt), GetChildAtPointSkip.Invisible | GetChildAtPointSkip.Disabled)) != null;)
                        at = child;
                    return at.Handle;
                }
            return IntPtr.Zero;
        }

        /// <summary>
        /// The message goes at once to the window procedure of the control of hWnd; 0 when hWnd is no control of the
        /// program. What the control throws goes, as from any message, to Application.OnThreadException, not to the sender.
        /// </summary>
        public static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp)
        {
            Control control = Control.FromHandle(hWnd);
            if (control == null) return IntPtr.Zero;
            Message m = Message.Create(hWnd, msg, wp, lp);
            try { control.WindowTarget.OnMessage(ref m); }
            catch (Exception ex) { Application.OnThreadException(ex); }
            return m.Result;
        }
    }
}
