/*
 * Checks ScreensaverHandler against the current user's SCRNSAVE.EXE registry value. The tests
 * cover starting and stopping the configured program as a process, both calls failing when the
 * value is empty, and the enabled and running flags. Running, which the screen control tests also
 * use, finds a process by name prefix.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Win32;
using Ralvemex.HDCore.ScreensaverHandler;
using Xunit;

public class ScreensaverHandlerTests
{
    static void SetScreensaver(string path)
    {
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Control Panel\Desktop"))
        {
            key.SetValue("SCRNSAVE.EXE", path);
        }
    }

    /// <summary>A process of that name runs (one that ends while it is looked at is not counted).</summary>
    public static bool Running(string name)
    {
        // A process that exits during the scan throws InvalidOperationException and is counted as
        // not running.
        return Process.GetProcesses().Any(p =>
        {
            try
            {
                return Path.GetFileName(p.ProcessName).StartsWith(name);
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        });
    }

    [Fact]
    public void StartsAndStopsTheConfiguredProgram()
    {
        SetScreensaver(Path.GetFullPath("../../../../stubs/screensaver/scrsaver.sh"));
        ScreensaverHandler handler = new ScreensaverHandler();
        // A snapshot of the temporary screensaver folders, so that the end of the test can check
        // none were left behind.
        string[] folders = Directory.GetDirectories("/tmp", "screensaver*");

        Assert.True(handler.TurnOnScreensaverByProcess());
        // Gives the process time to start; the stop below gets the same wait.
        Thread.Sleep(500);
        Assert.True(Running("scrsaver"));

        Assert.True(handler.TurnOffScreensaverByProcess());
        Thread.Sleep(500);
        Assert.False(Running("scrsaver"));
        Assert.Equal(folders, Directory.GetDirectories("/tmp", "screensaver*"));
    }

    [Fact]
    public void NothingStartsWithoutAProgram()
    {
        // With the value empty, both calls return false.
        SetScreensaver("");
        ScreensaverHandler handler = new ScreensaverHandler();
        Assert.False(handler.TurnOnScreensaverByProcess());
        Assert.False(handler.TurnOffScreensaverByProcess());
    }

    [Fact]
    public void ScreensaverFlags()
    {
        ScreensaverHandler handler = new ScreensaverHandler();
        handler.TurnOffScreensaver();
        Assert.False(handler.GetScreensaverEnabledState());
        handler.TurnOnScreensaver();
        Assert.True(handler.GetScreensaverEnabledState());
        Assert.False(handler.GetScreensaverRunningState());
    }
}
