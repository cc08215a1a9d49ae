using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using Ralvemex.UICore.Base.TextBox;

namespace Ralvemex.UICore
{
    /// <summary>Size box control for the editing of size values.</summary>
    [ToolboxBitmap(typeof(MaskedTextBox))]
    public class SizeBox : TextBoxControl
    {
        /// <summary>Initializes a new instance of the <see cref="SizeBox" /> class with the default settings.</summary>
        public SizeBox()
        {
            // FieldCount is set first, giving two fields (width, then height) before the per-field
            // settings below.
            this.FieldCount = 2;
            this.SetSeparatorText("x", false);
            // Four digits hold the upper limit 4096. Values from 4097 to 9999 can still be typed
            // but lie outside the range.
            this.SetFieldMaxLength(4);
            this.SetFieldValueFormat(ValueFormat.Decimal);
            this.SetFieldValueRange(0, 4096);
            this.AddFocusKey(new KeyEventArgs(Keys.Return));
            // Keys.Decimal is the numeric keypad's decimal key.
            this.AddFocusKey(new KeyEventArgs(Keys.Decimal));
            this.Size = this.MinimumSize;
        }

        /// <summary>Gets or sets the value of the TextBox as a value of type Size.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Size Value
        {
            get { return FieldSize(); }
            set { FieldSize(value); }
        }

        internal Size FieldSize()
        {
            return new Size(this.GetFieldValue(0), this.GetFieldValue(1));
        }

        internal void FieldSize(Size value)
        {
            // Cleared first so no earlier text remains in either field.
            this.Clear();
            this.SetFieldValue(0, value.Width);
            this.SetFieldValue(1, value.Height);
        }
    }
}
