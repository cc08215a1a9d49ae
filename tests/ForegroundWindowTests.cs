/*
 * Checks IsMPInForeground against real windows: a host form and a second form are shown, and
 * xdotool moves the focus between them. The host's handle, taken while it has focus, is then
 * hidden and restored through the handler, and the check turns false and then true again.
 */
using System;
using System.Windows.Forms;
using Ralvemex.MPCore;
using Xunit;

public class ForegroundWindowTests
{
    [Fact]
    public void HostWindowInForegroundHiddenAndRestored()
    {
        TestHost.Init();
        CoreHandler core = new CoreHandler();
        using (Form host = new Form { Text = "MediaPortal test host" })
        using (Form other = new Form { Text = "Other test window" })
        {
            host.Show();
            other.Show();
            TestHost.Pump();

            TestHost.Xdotool("search --name \"^MediaPortal test host$\" windowfocus --sync");
            Assert.True(core.IsMPInForeground());
            IntPtr window = CoreHandler.GetForegroundWindow();

            TestHost.Xdotool("search --name \"^Other test window$\" windowfocus --sync");
            Assert.False(core.IsMPInForeground());

            TestHost.Xdotool("search --name \"^MediaPortal test host$\" windowfocus --sync");
            core.HideWindow(window);
            TestHost.Pump();
            Assert.False(core.IsMPInForeground());

            core.RestoreWindow(window);
            TestHost.Pump();
            Assert.True(core.IsMPInForeground());
        }
    }
}
