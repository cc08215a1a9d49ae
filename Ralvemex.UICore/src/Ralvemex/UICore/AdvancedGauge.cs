/*
 * Presets the inherited gauge control with a default face: a 0 to 100 scale on a 200 by 200
 * control, an arc, three sets of tick lines, a needle, numbers, tags and ranges.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Ralvemex.UICore
{
    [ToolboxBitmap(typeof(ProgressBar))]
    public class AdvancedGauge : Base.Gauge.GaugeControl
    {
        public AdvancedGauge()
        {
            Value = 0.0F;
            MinimumValue = 0.0F;
            MaximumValue = 100.0F;
            Size = new System.Drawing.Size(200, 200);
            // (100, 100) is the middle of the 200 by 200 size, and every radius set below, up to
            // 95 for the numbers, fits inside the 100 pixel half-width around it.
            Center = new System.Drawing.Point(100, 100);
            BackgroundImageAssembly = null;
            BackgroundImageFile = null;
            ArcColor = Color.Gray;
            ArcRadius = 80;
            ArcAngle = 135;
            // Start 135 plus sweep 270 ends at 405, which is 45 past a full turn, so the arc
            // leaves a 90 degree gap.
            ArcSweep = 270;
            ArcWidth = 3;
            NeedleColor1 = Base.Gauge.NeedleColorType.Gray;
            NeedleColor2 = Color.DimGray;
            NeedleRadius = 65;
            NeedleType = Base.Gauge.NeedleType.Advance;
            NeedleWidth = 3;
            LinesInterColor = Color.Black;
            LinesInterInnerRadius = 70;
            LinesInterOuterRadius = 80;
            LinesInterWidth = 1;
            LinesMajorColor = Color.Black;
            LinesMajorInnerRadius = 70;
            LinesMajorOuterRadius = 80;
            // With a step of 10 over the 0 to 100 range, major values fall at 0, 10 and so on up
            // to 100, eleven in all.
            LinesMajorStep = 10.0F;
            LinesMajorWidth = 2;
            LinesMinorColor = Color.Gray;
            LinesMinorInnerRadius = 72;
            LinesMinorOuterRadius = 80;
            LinesMinorTicks = 9;
            LinesMinorWidth = 1;
            NumbersColor = Color.Black;
            NumbersFormat = null;
            NumbersRadius = 95;
            NumbersRotation = true;
            NumbersStartScaleLine = 0;
            NumbersStepScaleLines = 1;
            TagsVisible = true;
            RangesVisible = true;
        }
    }
}
