/*
 * Gives SimpleGauge its default look and range by assigning values to properties inherited from
 * GaugeControl in its constructor. No drawing or logic lives here, so changing a default means
 * editing this one constructor.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Design;
using System.ComponentModel.Design;
using Ralvemex.UICore.Base.Gauge;

namespace Ralvemex.UICore
{
    /// <summary>Simple gauge meter control with a maximum of 100 step for the values.</summary>
    [ToolboxBitmap(typeof(ProgressBar))]
    public class SimpleGauge : GaugeControl
    {
        /// <summary>Initializes a new instance of the <see cref="SimpleGauge" /> class with the default settings.</summary>
        public SimpleGauge()
        {
            // Control
            this.Value = 0.0f;
            this.MinimumValue = 0.0f;
            this.MaximumValue = 100.0f;
            // The 200 by 200 size pairs with a Center of (100, 100), its midpoint, so change both
            // together.
            this.Size = new Size(200, 200);

            // Gauge
            this.Center = new Point(100, 100);
            this.BackgroundImageAssembly = null;
            this.BackgroundImageFile = null;
            this.ArcColor = Color.Gray;
            this.ArcRadius = 80;
            this.ArcAngle = 135;
            // Starting at 135 and sweeping 270, the arc ends at 405, which is one full turn past
            // 45.
            this.ArcSweep = 270;
            this.ArcWidth = 2;
            this.NeedleColor1 = NeedleColorType.Gray;
            this.NeedleColor2 = Color.DimGray;
            this.NeedleRadius = 80;
            this.NeedleType = NeedleType.Simple;
            this.NeedleWidth = 2;
            this.LinesInterColor = Color.Black;
            this.LinesInterInnerRadius = 73;
            this.LinesInterOuterRadius = 80;
            this.LinesInterWidth = 1;
            this.LinesMajorColor = Color.Black;
            this.LinesMajorInnerRadius = 70;
            this.LinesMajorOuterRadius = 80;
            // A major step of 50 splits the 0 to 100 range into two equal parts.
            this.LinesMajorStep = 50;
            this.LinesMajorWidth = 2;
            this.LinesMinorColor = Color.Gray;
            this.LinesMinorInnerRadius = 75;
            this.LinesMinorOuterRadius = 80;
            this.LinesMinorTicks = 9;
            this.LinesMinorWidth = 1;
            this.NumbersColor = Color.Black;
            this.NumbersFormat = null;
            // Number labels sit at radius 95, outside the arc at 80 and within the 100 half-width
            // of the control.
            this.NumbersRadius = 95;
            this.NumbersRotation = false;
            this.NumbersStartScaleLine = 0;
            this.NumbersStepScaleLines = 1;
            this.TagsVisible = true;
            this.RangesVisible = true;
        }
    }
}
