/*
 * Tests the hardware-side handlers: display brightness and power through DisplayHandler, the
 * keyboard and mouse hooks and their events, and switching off a TV over its remote connection.
 * The brightness test uses two handler objects to show how one handler's reset meets a value set
 * by the other. The hook test drives real input with xdotool and waits for events. The TV tests
 * use a local TVDevice and a port where nothing listens.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Ralvemex.HDCore.DisplayHandler;
using Ralvemex.HDCore.KeyboardHookHandler;
using Ralvemex.HDCore.MouseHookHandler;
using Ralvemex.HDCore.SamsungTVHandler;
using Xunit;

public class HDCoreTests
{
    [Fact]
    public void BrightnessSetReadBackAndReset()
    {
        TestHost.Init();
        DisplayHandler display = new DisplayHandler();
        // A brightness set by one handler reads back unchanged.
        Assert.True(display.SetDisplayBrightness(60));
        Assert.Equal(60, display.GetDisplayBrightness());

        DisplayHandler other = new DisplayHandler();
        // A reset on a second handler that set nothing leaves 60 in place. 256 is accepted as
        // well, and the first handler's later reset still reads 256, so a reset does not undo
        // another handler's value.
        other.ResetDisplayBrightness();
        Assert.Equal(60, other.GetDisplayBrightness());
        Assert.True(other.SetDisplayBrightness(256));
        display.ResetDisplayBrightness();
        Assert.Equal(256, display.GetDisplayBrightness());
    }

    [Fact]
    public void DisplaysTurnedOffAndOn()
    {
        TestHost.Init();
        DisplayHandler display = new DisplayHandler();
        int start = TestHost.Win32LogText().Length;
        display.TurnOffDisplays();
        // Each call's effect is read from the end of the Win32 log the test host keeps.
        Assert.EndsWith("monitor power: off", TestHost.Win32LogText().Trim());
        display.TurnOnDisplays();
        Assert.EndsWith("monitor power: on", TestHost.Win32LogText().Trim());
        Assert.True(TestHost.Win32LogText().Length > start);
    }

    /// <summary>
    /// Counts events from both hooks; as an instance field it starts at zero for each test.
    /// </summary>
    int activity;

    void Activity(object sender, EventArgs e)
    {
        activity++;
    }

    [Fact]
    public void HooksRaiseInputEventsUntilDisposed()
    {
        TestHost.Init();
        using (Form form = new Form { Text = "Hook test window" })
        {
            KeyboardHookEventHandler keyboard = new KeyboardHookEventHandler();
            MouseHookEventHandler mouse = new MouseHookEventHandler();
            object sender = null;
            keyboard.KeyPress += Activity;
            keyboard.KeyDown += (s, e) => sender = s;
            mouse.MouseMove += Activity;
            form.Show();
            TestHost.Pump();

            TestHost.Xdotool("search --name \"^Hook test window$\" windowfocus --sync");
            TestHost.Xdotool("key a");
            // The events come in asynchronously, so the test polls through TestHost.WaitFor
            // instead of checking at once.
            Assert.True(TestHost.WaitFor(() => activity > 0, 5));
            // The KeyDown sender is the handler object itself.
            Assert.Same(keyboard, sender);

            activity = 0;
            TestHost.Xdotool("search --name \"^Hook test window$\" mousemove --window %1 30 30 mousemove --window %1 40 45");
            Assert.True(TestHost.WaitFor(() => activity > 0, 5));

            // After Dispose neither hook may raise events, so new key and mouse input leaves the
            // count at zero.
            keyboard.Dispose();
            mouse.Dispose();
            activity = 0;
            TestHost.Xdotool("key b");
            TestHost.Xdotool("search --name \"^Hook test window$\" mousemove --window %1 50 50");
            TestHost.Pump();
            Assert.Equal(0, activity);
        }
    }

    [Fact]
    public void SwitchOffTheTV()
    {
        SamsungTVHandler handler = new SamsungTVHandler();
        using (TVDevice tv = new TVDevice())
        {
            // The device's printout and IsConnected show that the call connects, sends power off
            // and disconnects again.
            Assert.True(handler.SwitchOffTV("127.0.0.1", handler.GetTVDefaultPort(), "ScreenControl", false));
            Assert.True(tv.Printed("power off"));
            Assert.True(tv.Printed("remote connected: ScreenControl"));
            Assert.False(handler.IsConnected());
        }
    }

    [Fact]
    public void ConnectionRefusedWhenNoTVListens()
    {
        // Binding to port 0 and stopping again yields a free port where nothing listens, so any
        // connection to it is refused.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();

        SamsungTVHandler handler = new SamsungTVHandler();
        Assert.Equal(SamsungTVHandler.SamsungTVStatusCode.SS_ERROR_CONNECTION_FAILED, handler.ConnectTV("127.0.0.1", port, "ScreenControl", false));
        Assert.False(handler.IsConnected());
        Assert.False(handler.SwitchOffTV("127.0.0.1", port, "ScreenControl", false));
    }
}
