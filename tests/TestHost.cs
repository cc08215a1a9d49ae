using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MediaPortal.Configuration;
using MediaPortal.GUI.Library;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host stand-in's base folder for all tests (with the plug-in's skin and strings), and a
/// person acting at the display and answering dialogs.
/// </summary>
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
        foreach (string file in new[] { Path.Combine("skin", "ScreenControl.xml"), Path.Combine("language", "ScreenControl", "strings_en.xml") })
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(BaseFolder, file)));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(BaseFolder, file), true);
        }
    }

    public static void Init()
    {
    }

    public static string Win32LogText()
    {
        return File.Exists(Win32Log) ? File.ReadAllText(Win32Log) : string.Empty;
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

    /// <summary>
    /// Clicks the named button of the next dialog (form name = the dialog class) that opens,
    /// after the given action on it.
    /// </summary>
    public static void Answer(string dialog, string button, Action<Form> before = null)
    {
        Thread thread = new Thread(() =>
        {
            for (int i = 0; i < 400; i++)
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
                    if (form.Name == dialog && form.Visible)
                    {
                        form.BeginInvoke((MethodInvoker)(() =>
                        {
                            if (before != null) before(form);
                            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
                        }));
                        return;
                    }
                }
            }
        });
        thread.IsBackground = true;
        thread.Start();
    }

    /// <summary>An update server on 127.0.0.1 that answers one request for /update.xml.</summary>
    public static IDisposable ServeUpdate(string version, out int port)
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        string body = "<profile><section name='ScreenControl'><entry name='version'>" + version +
                      "</entry><entry name='date'>2026-12-01</entry><entry name='url'>http://127.0.0.1/download</entry></section></profile>";
        new Thread(() =>
        {
            try
            {
                HttpListenerContext context = listener.GetContext();
                byte[] data = Encoding.UTF8.GetBytes(context.Request.Url.AbsolutePath == "/update.xml" ? body : "");
                context.Response.OutputStream.Write(data, 0, data.Length);
                context.Response.Close();
            }
            catch (HttpListenerException)
            {
            }
        }) { IsBackground = true }.Start();
        return listener;
    }
}

/// <summary>The TV stand-in (stubs/SamsungTV) listening on 127.0.0.1 at its default port, and what it prints.</summary>
sealed class TVDevice : IDisposable
{
    private readonly List<string> output = new List<string>();
    private readonly Process process;

    public TVDevice()
    {
        process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SamsungTV.exe") + "\"")
        {
            UseShellExecute = false,
            RedirectStandardOutput = true
        });
        process.OutputDataReceived += (s, e) => { lock (output) if (e.Data != null) output.Add(e.Data); };
        process.BeginOutputReadLine();
        Assert.True(TestHost.WaitFor(() => { lock (output) return output.Count > 0; }));
    }

    /// <summary>Waits until the TV has printed the line.</summary>
    public bool Printed(string line)
    {
        return TestHost.WaitFor(() => { lock (output) return output.Contains(line); });
    }

    public void Dispose()
    {
        process.Kill();
        process.Dispose();
    }
}
