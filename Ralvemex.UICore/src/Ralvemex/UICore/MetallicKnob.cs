/*
 * Configures a KnobControl with the metallic style and a complete set of defaults for range,
 * geometry, colours, marker, tick lines and value label. All the work happens in the constructor
 * through base properties, and every other behaviour comes from KnobControl.
 */
namespace Ralvemex.UICore 
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Ralvemex.UICore.Base.Knob;
    
    [ToolboxBitmap(typeof(ProgressBar))]
    public class MetallicKnob : KnobControl
    {
        public MetallicKnob()
        {
            Size = new Size(160, 160);
            // The value starts at 0 within a 0–100 range that moves in steps of 1.
            Value = 0.0F;
            MinimumValue = 0;
            MaximumValue = 100;
            ValueStepping = 1;
            BackgroundImage = null;
            // No background image is set, either as an object or as a file.
            BackgroundImageFile = String.Empty;
            BackgroundImageLayout = ImageLayout.Center;
            Angle = 280;
            Radius = 50;
            Effect = EffectType.Normal;
            Style = StyleType.Metallic;
            StyleColor = Color.Black;
            Color = Color.LightGray;
            BorderColor = Color.DarkGray;
            BorderWidth = 3;
            MarkerColor = Color.Black;
            MarkerFocusedColor = Color.DodgerBlue;
            MarkerStart = 5;
            MarkerLength = 10;
            MarkerWidth = 2;
            LinesVisible = true;
            LinesMajorColor = Color.Black;
            LinesMajorLength = 6;
            LinesMajorWidth = 4;
            LinesMinorColor = Color.DarkGray;
            LinesMinorLength = 4;
            LinesMinorWidth = 2;
            // Tick lines use a step of 10 over the 0–100 range.
            LinesStep = 10;
            ValueVisible = true;
            ValueColor = Color.Black;
            // The font family name and the value format string are both resolved from the resource
            // table at construction.
            ValueFont = new Font(ResourceStrings.ResolveString(-1914695051), 10, FontStyle.Regular, GraphicsUnit.Point, 0);
            ValueFormat = ResourceStrings.ResolveString(-1914695058);
            ValuePosition = PositionType.Bottom;
            HideCursorWhenDragging = false;
        }
    }
}
