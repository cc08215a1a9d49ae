// Stand-in of the media-center host (not the real host): windows and the window manager.
// A window's controls come from its skin file:
// <window><id>..</id><defaultcontrol>..</defaultcontrol><controls>
//   <control><type>button|checkbutton|spincontrol|label|image</type><id>..</id><label>..</label></control>
// </controls></window>
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using MediaPortal.Dialogs;

namespace MediaPortal.GUI.Library
{
    public delegate void SendMessageHandler(GUIMessage message);

    public delegate void OnActionHandler(Action action);

    public class GUIWindow
    {
        public enum Window
        {
            WINDOW_HOME = 0,
            WINDOW_DIALOG_MENU = 2012
        }

        private int windowId = -1;
        private string skinFile;
        private int defaultControlId = -1;
        private readonly List<GUIControl> controlList = new List<GUIControl>();

        /// <summary>The parameter handed on by GUIWindowManager.ActivateWindow(id, parameter).</summary>
        protected internal string _loadParameter;

        public virtual int GetID
        {
            get { return windowId; }
            set { windowId = value; }
        }

        public IList<GUIControl> Controls
        {
            get { return controlList; }
        }

        public GUIControl GetControl(int controlId)
        {
            return controlList.Find(control => control.GetID == controlId);
        }

        public GUIControl FocusedControl
        {
            get { return controlList.Find(control => control.Focus); }
        }

        public void FocusControl(int controlId)
        {
            foreach (GUIControl control in controlList)
            {
                control.Focus = control.GetID == controlId;
            }
        }

        public virtual bool Init()
        {
            return true;
        }

        public virtual void DeInit()
        {
        }

        /// <summary>Reads the skin file and binds the [SkinControl] fields to its controls.</summary>
        public virtual bool Load(string skinFileName)
        {
            if (!File.Exists(skinFileName))
            {
                Log.Error("Window {0}: skin file {1} not found", GetID, skinFileName);
                return false;
            }
            XmlDocument document = new XmlDocument();
            document.Load(skinFileName);
            controlList.Clear();
            foreach (XmlElement element in document.SelectNodes("/window/controls/control"))
            {
                GUIControl control = CreateControl(element.SelectSingleNode("type").InnerText.Trim());
                control.GetID = int.Parse(element.SelectSingleNode("id").InnerText);
                XmlNode label = element.SelectSingleNode("label");
                control.Label = label == null ? string.Empty : label.InnerText;
                controlList.Add(control);
            }
            XmlNode id = document.SelectSingleNode("/window/id");
            if (id != null) GetID = int.Parse(id.InnerText);
            XmlNode defaultControl = document.SelectSingleNode("/window/defaultcontrol");
            defaultControlId = defaultControl == null ? -1 : int.Parse(defaultControl.InnerText);
            skinFile = skinFileName;

            for (Type type = GetType(); type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    foreach (SkinControlAttribute attribute in field.GetCustomAttributes(typeof(SkinControlAttribute), false))
                    {
                        GUIControl control = GetControl(attribute.ID);
                        if (control != null && field.FieldType.IsInstanceOfType(control))
                        {
                            field.SetValue(this, control);
                        }
                    }
                }
            }
            return true;
        }

        private static GUIControl CreateControl(string type)
        {
            switch (type)
            {
                case "checkbutton": return new GUICheckButton();
                case "spincontrol": return new GUISpinControl();
                case "label": return new GUILabelControl();
                case "image": return new GUIImage();
                default: return new GUIButtonControl();
            }
        }

        /// <summary>Builds the controls again from the skin file.</summary>
        public virtual void Restore()
        {
            if (skinFile != null)
            {
                Load(skinFile);
            }
        }

        protected virtual void OnPageLoad()
        {
            if (FocusedControl == null)
            {
                FocusControl(defaultControlId);
            }
        }

        protected virtual void OnPageDestroy(int newWindowId)
        {
        }

        protected virtual void OnClicked(int controlId, GUIControl control, Action.ActionType actionType)
        {
        }

        /// <summary>Handles the page messages meant for this window.</summary>
        public virtual bool OnMessage(GUIMessage message)
        {
            if (message.TargetWindowId == GetID)
            {
                if (message.Message == GUIMessage.MessageType.GUI_MSG_WINDOW_INIT)
                {
                    OnPageLoad();
                }
                else if (message.Message == GUIMessage.MessageType.GUI_MSG_WINDOW_DEINIT)
                {
                    OnPageDestroy(GUIWindowManager.ActiveWindow);
                }
            }
            return true;
        }

        /// <summary>Moves the focus, changes spin values and clicks the focused control.</summary>
        public virtual void OnAction(Action action)
        {
            GUIControl focused = FocusedControl;
            switch (action.wID)
            {
                case Action.ActionType.ACTION_MOVE_UP:
                case Action.ActionType.ACTION_MOVE_DOWN:
                    MoveFocus(focused, action.wID == Action.ActionType.ACTION_MOVE_DOWN ? 1 : -1);
                    break;

                case Action.ActionType.ACTION_MOVE_LEFT:
                case Action.ActionType.ACTION_MOVE_RIGHT:
                    GUISpinControl spin = focused as GUISpinControl;
                    if (spin != null && spin.IsEnabled)
                    {
                        spin.Value += action.wID == Action.ActionType.ACTION_MOVE_RIGHT ? 1 : -1;
                        OnClicked(spin.GetID, spin, action.wID);
                    }
                    break;

                case Action.ActionType.ACTION_SELECT_ITEM:
                    if (focused != null && focused.IsEnabled && !(focused is GUISpinControl))
                    {
                        if (focused is GUICheckButton)
                        {
                            focused.Selected = !focused.Selected;
                        }
                        OnClicked(focused.GetID, focused, action.wID);
                    }
                    break;

                case Action.ActionType.ACTION_PREVIOUS_MENU:
                    GUIWindowManager.ShowPreviousWindow();
                    break;
            }
        }

        private void MoveFocus(GUIControl focused, int step)
        {
            int index = focused == null ? -1 : controlList.IndexOf(focused);
            for (int i = 1; i <= controlList.Count; i++)
            {
                GUIControl candidate = controlList[((index + step * i) % controlList.Count + controlList.Count) % controlList.Count];
                if (candidate.CanFocus)
                {
                    FocusControl(candidate.GetID);
                    GUIWindowManager.SendMessage(new GUIMessage(GUIMessage.MessageType.GUI_MSG_SETFOCUS, GetID));
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Keeps the windows, the active one and the routed dialog; hands actions and messages on.
    /// </summary>
    public static class GUIWindowManager
    {
        public delegate int Callback(int param1, int param2, object data);

        private static readonly Dictionary<int, GUIWindow> windows = new Dictionary<int, GUIWindow>();
        private static readonly List<int> history = new List<int>();
        private static int activeWindow;
        private static int routedWindow = -1;

        public static event SendMessageHandler Receivers;

        public static event OnActionHandler OnNewAction;

        static GUIWindowManager()
        {
            foreach (GUIWindow dialog in new GUIWindow[] { new GUIDialogOK(), new GUIDialogNotify(), new GUIDialogYesNo(), new GUIDialogMenu() })
            {
                windows[dialog.GetID] = dialog;
            }
        }

        public static void Add(ref GUIWindow window)
        {
            windows[window.GetID] = window;
        }

        public static GUIWindow GetWindow(int windowId)
        {
            GUIWindow window;
            return windows.TryGetValue(windowId, out window) ? window : null;
        }

        public static int ActiveWindow
        {
            get { return activeWindow; }
        }

        public static int ActiveWindowEx
        {
            get { return IsRouted ? routedWindow : activeWindow; }
        }

        public static bool IsRouted
        {
            get { return routedWindow >= 0; }
        }

        public static int RoutedWindow
        {
            get { return routedWindow; }
        }

        public static int GetPreviousActiveWindow()
        {
            return history.Count > 0 ? history[history.Count - 1] : activeWindow;
        }

        internal static void RouteToWindow(int dialogId)
        {
            routedWindow = dialogId;
        }

        internal static void UnRoute()
        {
            routedWindow = -1;
        }

        public static void ActivateWindow(int newWindowId)
        {
            ActivateWindow(newWindowId, null);
        }

        /// <summary>
        /// A window without a skin (not added) is still activated: the host shows its number.
        /// </summary>
        public static void ActivateWindow(int newWindowId, string parameter)
        {
            GUIWindow oldWindow = GetWindow(activeWindow);
            GUIWindow newWindow = GetWindow(newWindowId);
            if (newWindow is GUIDialogWindow)
            {
                return;
            }
            Log.Info("WindowManager: activate window {0}", newWindowId);
            if (newWindowId != activeWindow)
            {
                history.Add(activeWindow);
            }
            int oldWindowId = activeWindow;
            activeWindow = newWindowId;
            if (oldWindow != null)
            {
                oldWindow.OnMessage(new GUIMessage(GUIMessage.MessageType.GUI_MSG_WINDOW_DEINIT, oldWindowId));
            }
            if (newWindow != null)
            {
                newWindow._loadParameter = parameter;
                newWindow.OnMessage(new GUIMessage(GUIMessage.MessageType.GUI_MSG_WINDOW_INIT, newWindowId));
            }
            SendMessage(new GUIMessage(GUIMessage.MessageType.GUI_MSG_PAGECHANGE, newWindowId));
        }

        public static void ShowPreviousWindow()
        {
            if (history.Count > 0)
            {
                int previous = history[history.Count - 1];
                history.RemoveAt(history.Count - 1);
                int count = history.Count;
                ActivateWindow(previous);
                if (history.Count > count)
                {
                    history.RemoveAt(history.Count - 1);
                }
            }
        }

        public static void OnResize()
        {
            Log.Debug("WindowManager: resize");
        }

        /// <summary>Runs the callback and returns when it is done.</summary>
        public static int SendThreadCallbackAndWait(Callback callback, int param1, int param2, object data)
        {
            // The callback runs here on the calling thread, unlike the host's window manager,
            // which hands it to its GUI thread and waits there for the result.
            return callback(param1, param2, data);
        }

        /// <summary>Hands a message to the receivers and to the active window.</summary>
        public static void SendMessage(GUIMessage message)
        {
            SendMessageHandler receivers = Receivers;
            if (receivers != null)
            {
                receivers(message);
            }
            GUIWindow window = GetWindow(activeWindow);
            if (window != null)
            {
                window.OnMessage(message);
            }
        }

        /// <summary>Raises OnNewAction, then hands the action to the active window.</summary>
        public static void OnAction(Action action)
        {
            OnActionHandler handler = OnNewAction;
            if (handler != null)
            {
                handler(action);
            }
            GUIWindow window = GetWindow(activeWindow);
            if (window != null)
            {
                window.OnAction(action);
            }
            else if (action.wID == Action.ActionType.ACTION_PREVIOUS_MENU)
            {
                ShowPreviousWindow();
            }
        }
    }
}
