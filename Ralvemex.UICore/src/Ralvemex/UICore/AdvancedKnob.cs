/*
 * Presets the inherited knob control with defaults: a 0 to 100 range in steps of 1 on a 140 by 140
 * control, a filled solid face, a marker, tick lines and a value label below the knob.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Ralvemex.UICore
{
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.ProgressBar))]
    public class AdvancedKnob : Base.Knob.KnobControl
    {
        public AdvancedKnob()
        {  
          Size = new System.Drawing.Size(140, 140);
          Value = 0;
          MinimumValue = 0;
          MaximumValue = 100;
          ValueStepping = 1;
          BackgroundImage = null;
          BackgroundImageFile = string.Empty;
          BackgroundImageLayout = ImageLayout.Center;
          Angle = 280;
          // A radius of 50 gives a 100 pixel face, which leaves 40 pixels of the 140 pixel width
          // for the border, lines and value text.
          Radius = 50;
          Effect = Base.Knob.EffectType.Filled;
          Style = Base.Knob.StyleType.Solid;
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
          LinesStep = 10;
          ValueVisible = true;
          ValueColor = Color.Black;
          ValueFont = new Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, 0);
          // As a composite format string, {0:0} shows the value with no decimals, so 42.6 becomes
          // "43".
          ValueFormat = "{0:0}";
          ValuePosition = Base.Knob.PositionType.Bottom;
          HideCursorWhenDragging = false;
        }
    }
}
