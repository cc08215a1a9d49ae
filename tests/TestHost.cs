using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using MediaPortal.Configuration;
using MediaPortal.GUI.Library;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The host stand-in's base folder for all tests, and a person answering its dialogs.</summary>
static class TestHost
{
    public static readonly string BaseFolder = Path.Combine(Path.GetTempPath(), "screencontrol-tests-" + Guid.NewGuid().ToString("N"));

    /// <summary>Where the Windows system-call stand-in writes what it was asked to do.</summary>
    public static readonly string Win32Log = Path.Combine(BaseFolder, "win32.log");

    static TestHost()
    {
        Directory.CreateDirectory(BaseFolder);
        Config.BaseFolder = BaseFolder;
        Environment.SetEnvironmentVariable("WIN32_STUB_LOG", Win32Log);
    }

    public static string Win32LogText()
    {
        return File.Exists(Win32Log) ? File.ReadAllText(Win32Log) : string.Empty;
    }

    public static void Init()
    {
    }

    public static string LogText()
    {
        return File.Exists(Log.FileName) ? File.ReadAllText(Log.FileName) : string.Empty;
    }

    /// <summary>Waits until the condition holds, at most the given seconds.</summary>
    public static bool WaitFor(Func<bool> condition, int seconds = 10)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!condition())
        {
            if (DateTime.Now > end) return false;
            Application.DoEvents();
            Thread.Sleep(50);
        }
        return true;
    }

    /// <summary>Lets the forms of this thread handle their pending events.</summary>
    public static void Pump()
    {
        for (int i = 0; i < 10; i++)
        {
            Application.DoEvents();
            Thread.Sleep(30);
        }
    }

    /// <summary>Runs xdotool, as a person at the X display would act.</summary>
    public static void Xdotool(string arguments)
    {
        using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xdotool", arguments) { UseShellExecute = false }))
        {
            process.WaitForExit(10000);
        }
        Pump();
    }

    /// <summary>Clicks the named control of the next dialog that opens.</summary>
    public static void Answer(string controlName, Action<Form> before = null)
    {
        Thread thread = new Thread(() =>
        {
            for (int i = 0; i < 200; i++)
            {
                Thread.Sleep(50);
                Form[] forms;
                try
                {
                    forms = new Form[Application.OpenForms.Count];
                    ((System.Collections.ICollection)Application.OpenForms).CopyTo(forms, 0);
                }
                catch (Exception)
                {
                    continue;
                }
                foreach (Form form in forms)
                {
                    Control[] found = form.Controls.Find(controlName, true);
                    if (found.Length > 0 && form.Visible)
                    {
                        form.BeginInvoke((MethodInvoker)(() =>
                        {
                            if (before != null) before(form);
                            ((Button)found[0]).PerformClick();
                        }));
                        return;
                    }
                }
            }
        });
        thread.IsBackground = true;
        thread.Start();
    }
}
