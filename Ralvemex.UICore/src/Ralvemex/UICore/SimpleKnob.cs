/*
 * Gives SimpleKnob its defaults by assigning values to properties inherited from KnobControl in
 * its constructor. It sets an integer range of 0 to 100 moved in steps of 1, a flat black filled
 * knob with a white marker, a lines step of 10 and value text that is hidden.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Design;
using System.ComponentModel.Design;
using Ralvemex.UICore.Base.Knob;

namespace Ralvemex.UICore
{
    /// <summary>Simple knob control for the selection of values with the mouse or the keyboard.</summary>
    [ToolboxBitmap(typeof(ProgressBar))]
    public class SimpleKnob : KnobControl
    {
        /// <summary>Initializes a new instance of the <see cref="SimpleKnob" /> class with the default settings.</summary>
        public SimpleKnob()
        {
            // Control
            this.Size = new Size(140, 140);
            this.Value = 0;
            this.MinimumValue = 0;
            this.MaximumValue = 100;
            // With a minimum of 0, a maximum of 100 and a stepping of 1, the knob can take 101
            // distinct values.
            this.ValueStepping = 1;

            // Knob
            this.BackgroundImage = null;
            this.BackgroundImageFile = string.Empty;
            this.BackgroundImageLayout = ImageLayout.Center;
            this.Angle = 280;
            // A radius of 50 gives a knob 100 wide inside the 140 by 140 control, leaving 20 on
            // each side.
            this.Radius = 50;
            this.Effect = EffectType.Filled;
            this.Style = StyleType.Flat;
            this.StyleColor = Color.Black;
            this.Color = Color.Black;
            this.BorderColor = Color.LightGray;
            this.BorderWidth = 1;
            this.MarkerColor = Color.White;
            this.MarkerFocusedColor = Color.DodgerBlue;
            this.MarkerStart = 5;
            this.MarkerLength = 20;
            this.MarkerWidth = 1;
            this.LinesVisible = true;
            this.LinesMajorColor = Color.Black;
            this.LinesMajorLength = 4;
            this.LinesMajorWidth = 2;
            this.LinesMinorColor = Color.Black;
            this.LinesMinorLength = 2;
            this.LinesMinorWidth = 2;
            // A step of 10 across 0 to 100 gives ten equal intervals.
            this.LinesStep = 10;
            this.ValueVisible = false;
            this.ValueColor = Color.Black;
            this.ValueFont = new Font("Arial", 10.0f, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            // The format "0" is the .NET custom numeric format that rounds to a whole number with
            // no decimal places.
            this.ValueFormat = "0";
            this.ValuePosition = PositionType.Bottom;
            this.HideCursorWhenDragging = false;
        }
    }
}
