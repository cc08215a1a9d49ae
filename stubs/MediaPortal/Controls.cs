// Stand-in of the media-center host (not the real host): the skin controls a window holds.
// They keep their state; the host program draws them plainly.
using System.Drawing;

namespace MediaPortal.GUI.Library
{
    public class GUIControl
    {
        public int GetID { get; set; }
        public virtual string Label { get; set; }
        public bool IsEnabled = true;
        public bool IsVisible = true;
        public bool Focus;
        public bool Selected;

        public virtual bool CanFocus
        {
            get { return IsEnabled && IsVisible; }
        }

        private static GUIControl Find(int windowId, int controlId)
        {
            GUIWindow window = GUIWindowManager.GetWindow(windowId);
            return window == null ? null : window.GetControl(controlId);
        }

        /// <summary>
        /// These static helpers change the control they find directly; the host's GUIControl
        /// helpers instead send a message to the window, which then applies the change.
        /// </summary>
        public static void SetControlLabel(int iWindowId, int iControlId, string strText)
        {
            GUIControl control = Find(iWindowId, iControlId);
            if (control != null) control.Label = strText;
        }

        public static void EnableControl(int iWindowId, int iControlId)
        {
            GUIControl control = Find(iWindowId, iControlId);
            if (control != null) control.IsEnabled = true;
        }

        public static void DisableControl(int iWindowId, int iControlId)
        {
            GUIControl control = Find(iWindowId, iControlId);
            if (control != null) control.IsEnabled = false;
        }

        public static void HideControl(int iWindowId, int iControlId)
        {
            GUIControl control = Find(iWindowId, iControlId);
            if (control != null) control.IsVisible = false;
        }

        public static void SelectControl(int iWindowId, int iControlId)
        {
            GUIControl control = Find(iWindowId, iControlId);
            if (control != null) control.Selected = true;
        }

        public static void DeSelectControl(int iWindowId, int iControlId)
        {
            GUIControl control = Find(iWindowId, iControlId);
            if (control != null) control.Selected = false;
        }

        public static void FocusControl(int iWindowId, int iControlId)
        {
            GUIWindow window = GUIWindowManager.GetWindow(iWindowId);
            if (window != null) window.FocusControl(iControlId);
        }
    }

    public class GUILabelControl : GUIControl
    {
        public override bool CanFocus
        {
            get { return false; }
        }
    }

    public class GUIButtonControl : GUIControl
    {
    }

    public class GUICheckButton : GUIButtonControl
    {
    }

    public class GUISpinControl : GUIControl
    {
        public enum SpinType
        {
            SPIN_CONTROL_TYPE_INT,
            SPIN_CONTROL_TYPE_FLOAT,
            SPIN_CONTROL_TYPE_TEXT
        }

        private int minimum;
        private int maximum = int.MaxValue;
        private int value;

        public SpinType UpDownType { get; set; }

        public int Value
        {
            get { return value; }
            set { this.value = value < minimum ? minimum : (value > maximum ? maximum : value); }
        }

        public void SetRange(int iStart, int iEnd)
        {
            minimum = iStart;
            maximum = iEnd;
            Value = value;
        }
    }

    public class GUIImage : GUIControl
    {
        public string FileName { get; set; }
        public Image MemoryImage { get; set; }
        public bool KeepAspectRatio { get; set; }

        public override bool CanFocus
        {
            get { return false; }
        }
    }
}
