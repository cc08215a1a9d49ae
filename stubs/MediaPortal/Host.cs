// Stand-in of the media-center host (not the real host): the short program that starts it.
// It loads the plug-ins from plugins/windows below its base folder, calls Init(), shows the
// home list from GetHome, renders the active window's controls plainly and maps keys to
// actions: arrows move, Enter selects, Escape goes back, letters and digits are key presses,
// F1-F4 are the red, green, yellow and blue remote buttons, Alt+F4 exits. On exit it calls
// DeInit().
// Usage: mono MediaPortal.exe [--base FOLDER] [--config]
//   --base    the base folder of settings, skins, languages and plug-ins (default: the
//             MP_BASE_DIR environment variable, else the folder of MediaPortal.exe)
//   --config  the configuration program: opens each plug-in's setup (ShowPlugin) instead
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using MediaPortal.Configuration;
using MediaPortal.GUI.Library;
using Action = MediaPortal.GUI.Library.Action;

namespace MediaPortal
{
    public static class Host
    {
        /// <summary>The host's main window, while it runs.</summary>
        internal static Form MainWindow;

        [STAThread]
        public static int Main(string[] args)
        {
            int baseIndex = Array.IndexOf(args, "--base");
            if (baseIndex >= 0 && baseIndex + 1 < args.Length)
            {
                Config.BaseFolder = Path.GetFullPath(args[baseIndex + 1]);
            }
            else if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("MP_BASE_DIR")))
            {
                Config.BaseFolder = Path.GetDirectoryName(Path.GetFullPath(Assembly.GetEntryAssembly().Location));
            }
            Application.EnableVisualStyles();
            List<GUIWindow> plugins = LoadPlugins(Config.GetSubFolder(Config.Dir.Plugins, "windows"));
            Log.Info("Host: base folder {0}, {1} plug-in(s)", Config.BaseFolder, plugins.Count);
            if (Array.IndexOf(args, "--config") >= 0)
            {
                foreach (GUIWindow plugin in plugins)
                {
                    if (((ISetupForm)plugin).HasSetup())
                    {
                        ((ISetupForm)plugin).ShowPlugin();
                    }
                }
                return 0;
            }
            Application.Run(new HostForm(plugins));
            return 0;
        }

        /// <summary>Creates every plug-in window (GUIWindow and ISetupForm) of the folder's assemblies.</summary>
        private static List<GUIWindow> LoadPlugins(string folder)
        {
            List<GUIWindow> plugins = new List<GUIWindow>();
            if (!Directory.Exists(folder))
            {
                return plugins;
            }
            foreach (string file in Directory.GetFiles(folder, "*.dll"))
            {
                foreach (Type type in Assembly.LoadFrom(file).GetExportedTypes())
                {
                    // Each window type that also has ISetupForm is created, with no check of
                    // whether it is enabled; the host's plug-in manager skips plug-ins turned off
                    // in its settings.
                    if (!type.IsAbstract && typeof(GUIWindow).IsAssignableFrom(type) && typeof(ISetupForm).IsAssignableFrom(type))
                    {
                        plugins.Add((GUIWindow)Activator.CreateInstance(type));
                    }
                }
            }
            return plugins;
        }
    }

    /// <summary>The home screen: one button for each plug-in's home entry.</summary>
    internal class HomeWindow : GUIWindow
    {
        public HomeWindow()
        {
            GetID = (int)Window.WINDOW_HOME;
        }

        public void AddButton(int windowId, string text)
        {
            Controls.Add(new GUIButtonControl { GetID = windowId, Label = text });
            if (Controls.Count == 1)
            {
                FocusControl(windowId);
            }
        }

        protected override void OnClicked(int controlId, GUIControl control, Action.ActionType actionType)
        {
            GUIWindowManager.ActivateWindow(controlId);
        }
    }

    /// <summary>
    /// F1-F4 stand for the remote control's coloured buttons. A remote is no keyboard, so these
    /// keys are taken before anything else sees them as keyboard input.
    /// </summary>
    internal class RemoteControl : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;

        public bool PreFilterMessage(ref Message m)
        {
            Action.ActionType action;
            switch ((Keys)(int)m.WParam.ToInt64())
            {
                case Keys.F1: action = Action.ActionType.ACTION_REMOTE_RED_BUTTON; break;
                case Keys.F2: action = Action.ActionType.ACTION_REMOTE_GREEN_BUTTON; break;
                case Keys.F3: action = Action.ActionType.ACTION_REMOTE_YELLOW_BUTTON; break;
                case Keys.F4: action = Action.ActionType.ACTION_REMOTE_BLUE_BUTTON; break;
                default: return false;
            }
            if (m.Msg == WM_KEYDOWN && (Control.ModifierKeys & Keys.Alt) == 0)
            {
                GUIWindowManager.OnAction(new Action(new Key(0, (int)m.WParam.ToInt64()), action, 0, 0));
            }
            return (m.Msg == WM_KEYDOWN || m.Msg == WM_KEYUP) && (Control.ModifierKeys & Keys.Alt) == 0;
        }
    }

    internal class HostForm : Form
    {
        private readonly List<GUIWindow> plugins;
        private readonly Label screen = new Label();
        private readonly Timer renderer = new Timer();

        public HostForm(List<GUIWindow> plugins)
        {
            this.plugins = plugins;
            Text = "MediaPortal";
            KeyPreview = true;
            StartPosition = FormStartPosition.Manual;
            Bounds = Screen.PrimaryScreen.Bounds;
            BackColor = Color.Black;
            screen.Dock = DockStyle.Fill;
            screen.ForeColor = Color.White;
            screen.Font = new Font(FontFamily.GenericMonospace, 12);
            Controls.Add(screen);
            GUIGraphicsContext.Fullscreen = true;
            GUIGraphicsContext.Width = Width;
            GUIGraphicsContext.Height = Height;
            renderer.Interval = 200;
            renderer.Tick += (sender, e) => Render();
            Application.AddMessageFilter(new RemoteControl());
            Host.MainWindow = this;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            HomeWindow home = new HomeWindow();
            foreach (GUIWindow plugin in plugins)
            {
                GUIWindow window = plugin;
                GUIWindowManager.Add(ref window);
                if (!plugin.Init())
                {
                    Log.Error("Host: plug-in window {0} could not load its skin", plugin.GetID);
                }
                string text, image, imageFocus, picture;
                if (((ISetupForm)plugin).GetHome(out text, out image, out imageFocus, out picture))
                {
                    home.AddButton(((ISetupForm)plugin).GetWindowId(), text);
                }
            }
            GUIWindow homeWindow = home;
            GUIWindowManager.Add(ref homeWindow);
            GUIWindowManager.ActivateWindow(home.GetID);
            renderer.Start();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            renderer.Stop();
            foreach (GUIWindow plugin in plugins)
            {
                plugin.DeInit();
            }
            base.OnFormClosing(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Alt && e.KeyCode == Keys.F4)
            {
                Close();
                return;
            }
            Action.ActionType action;
            switch (e.KeyCode)
            {
                case Keys.Up: action = Action.ActionType.ACTION_MOVE_UP; break;
                case Keys.Down: action = Action.ActionType.ACTION_MOVE_DOWN; break;
                case Keys.Left: action = Action.ActionType.ACTION_MOVE_LEFT; break;
                case Keys.Right: action = Action.ActionType.ACTION_MOVE_RIGHT; break;
                case Keys.Enter: action = Action.ActionType.ACTION_SELECT_ITEM; break;
                case Keys.Escape: action = Action.ActionType.ACTION_PREVIOUS_MENU; break;
                default: base.OnKeyDown(e); return;
            }
            e.Handled = true;
            GUIWindowManager.OnAction(new Action(new Key(0, (int)e.KeyCode), action, 0, 0));
            Render();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (char.IsLetterOrDigit(e.KeyChar))
            {
                e.Handled = true;
                GUIWindowManager.OnAction(new Action(new Key(e.KeyChar, 0), Action.ActionType.ACTION_KEY_PRESSED, 0, 0));
                Render();
            }
            base.OnKeyPress(e);
        }

        /// <summary>Writes the active window's controls: focus, kind, label and state.</summary>
        private void Render()
        {
            GUIWindow window = GUIWindowManager.GetWindow(GUIWindowManager.ActiveWindow);
            StringBuilder text = new StringBuilder();
            text.AppendLine(window == null ? "Window " + GUIWindowManager.ActiveWindow : "Window " + window.GetID + " (" + window.GetType().Name + ")");
            text.AppendLine();
            if (window != null)
            {
                foreach (GUIControl control in window.Controls)
                {
                    if (!control.IsVisible) continue;
                    text.Append(control.Focus ? "> " : "  ");
                    if (control is GUICheckButton) text.Append(control.Selected ? "[x] " : "[ ] ");
                    text.Append(control.Label);
                    if (control is GUISpinControl) text.Append(": " + ((GUISpinControl)control).Value);
                    if (!control.IsEnabled) text.Append(" (disabled)");
                    text.AppendLine();
                }
            }
            screen.Text = text.ToString();
        }
    }
}
