/*
 * Tab control that resets its native window theme through uxtheme's SetWindowTheme once the handle
 * exists.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace HDMaster
{
    internal class FixedTabControl : TabControl
    {
        [DllImport("uxtheme.dll", EntryPoint = "SetWindowTheme")]
        private static extern int SetWindowTheme(IntPtr hWnd, string appname, string idlist);

        protected override void OnHandleCreated(EventArgs e)
        {
            // Done before base handling and subscribers run.
            SetWindowTheme(Handle, "", "");
            base.OnHandleCreated(e);
        }
    }
}
