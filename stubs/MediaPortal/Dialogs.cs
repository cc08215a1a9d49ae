// Stand-in of the media-center host (not the real host): its dialogs, as small WinForms forms
// that a person answers. DoModal shows the form and returns when it is closed.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MediaPortal.GUI.Library;

namespace MediaPortal.Dialogs
{
    public abstract class GUIDialogWindow : GUIWindow
    {
        protected string heading = string.Empty;

        protected GUIDialogWindow(int windowId)
        {
            GetID = windowId;
        }

        public void SetHeading(string strLine)
        {
            heading = strLine;
        }

        /// <summary>Builds the form's content: text and buttons.</summary>
        protected abstract void Fill(Form form, FlowLayoutPanel panel);

        public void DoModal(int dwParentId)
        {
            GUIWindowManager.RouteToWindow(GetID);
            try
            {
                using (Form form = new Form())
                {
                    form.Text = heading;
                    form.Name = GetType().Name;
                    form.StartPosition = FormStartPosition.CenterScreen;
                    form.AutoSize = true;
                    form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                    form.MinimumSize = new Size(320, 120);
                    FlowLayoutPanel panel = new FlowLayoutPanel();
                    panel.FlowDirection = FlowDirection.TopDown;
                    panel.AutoSize = true;
                    panel.Padding = new Padding(10);
                    form.Controls.Add(panel);
                    Fill(form, panel);
                    form.ShowDialog();
                    // The host's window gets the keyboard back when the dialog closes.
                    if (Host.MainWindow != null)
                    {
                        Host.MainWindow.Focus();
                    }
                }
            }
            finally
            {
                GUIWindowManager.UnRoute();
            }
        }

        protected static void AddText(FlowLayoutPanel panel, string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                panel.Controls.Add(new Label { Text = text, AutoSize = true });
            }
        }

        protected static Button AddButton(FlowLayoutPanel panel, string name, string text, DialogResult result)
        {
            Button button = new Button { Name = name, Text = text, DialogResult = result };
            panel.Controls.Add(button);
            return button;
        }
    }

    public class GUIDialogOK : GUIDialogWindow
    {
        private readonly string[] lines = new string[5];

        public GUIDialogOK() : base(2002)
        {
        }

        public void SetLine(int iLine, string strLine)
        {
            lines[iLine] = strLine;
        }

        /// <summary>
        /// Draws nothing in this stub; the host's RenderDialog paints the dialog on screen.
        /// </summary>
        public void RenderDialog(bool timePassed)
        {
        }

        protected override void Fill(Form form, FlowLayoutPanel panel)
        {
            foreach (string line in lines) AddText(panel, line);
            form.AcceptButton = form.CancelButton = AddButton(panel, "buttonOK", "OK", DialogResult.OK);
        }
    }

    public class GUIDialogNotify : GUIDialogWindow
    {
        private string text;

        public GUIDialogNotify() : base(2016)
        {
        }

        /// <summary>Seconds after which the dialog closes by itself; 0 waits for the person.</summary>
        public int TimeOut { get; set; }

        public void SetText(string strLine)
        {
            text = strLine;
        }

        protected override void Fill(Form form, FlowLayoutPanel panel)
        {
            AddText(panel, text);
            form.AcceptButton = form.CancelButton = AddButton(panel, "buttonOK", "OK", DialogResult.OK);
            if (TimeOut > 0)
            {
                Timer timer = new Timer { Interval = TimeOut * 1000 };
                timer.Tick += (sender, e) => { timer.Stop(); form.Close(); };
                form.Shown += (sender, e) => timer.Start();
                form.FormClosed += (sender, e) => timer.Dispose();
            }
        }
    }

    public class GUIDialogYesNo : GUIDialogWindow
    {
        private readonly string[] lines = new string[5];
        private bool defaultToYes;

        public GUIDialogYesNo() : base(100)
        {
        }

        public bool IsConfirmed { get; private set; }

        public void ResetAllControls()
        {
            Array.Clear(lines, 0, lines.Length);
            IsConfirmed = false;
        }

        public void SetDefaultToYes(bool bYesNo)
        {
            defaultToYes = bYesNo;
        }

        public void SetLine(int iLine, string strLine)
        {
            lines[iLine] = strLine;
        }

        protected override void Fill(Form form, FlowLayoutPanel panel)
        {
            foreach (string line in lines) AddText(panel, line);
            Button yes = AddButton(panel, "buttonYes", "Yes", DialogResult.Yes);
            Button no = AddButton(panel, "buttonNo", "No", DialogResult.No);
            form.AcceptButton = defaultToYes ? yes : no;
            form.CancelButton = no;
            form.Shown += (sender, e) => form.ActiveControl = defaultToYes ? yes : no;
            form.FormClosed += (sender, e) => IsConfirmed = form.DialogResult == DialogResult.Yes;
        }
    }

    public class GUIDialogMenu : GUIDialogWindow
    {
        private readonly List<string> items = new List<string>();

        public GUIDialogMenu() : base((int)Window.WINDOW_DIALOG_MENU)
        {
        }

        /// <summary>The chosen row, -1 when the menu was cancelled.</summary>
        public int SelectedLabel { get; set; }

        public void Reset()
        {
            items.Clear();
            heading = string.Empty;
            SelectedLabel = -1;
        }

        public void Add(string strLabel)
        {
            items.Add(strLabel);
        }

        protected override void Fill(Form form, FlowLayoutPanel panel)
        {
            ListBox list = new ListBox { Name = "listMenu", Width = 300, Height = 20 + 16 * items.Count };
            list.Items.AddRange(items.ToArray());
            if (SelectedLabel >= 0 && SelectedLabel < items.Count) list.SelectedIndex = SelectedLabel;
            panel.Controls.Add(list);
            Button select = AddButton(panel, "buttonOK", "OK", DialogResult.OK);
            form.AcceptButton = select;
            form.CancelButton = AddButton(panel, "buttonCancel", "Cancel", DialogResult.Cancel);
            list.DoubleClick += (sender, e) => select.PerformClick();
            form.FormClosed += (sender, e) => SelectedLabel = form.DialogResult == DialogResult.OK ? list.SelectedIndex : -1;
        }
    }
}
