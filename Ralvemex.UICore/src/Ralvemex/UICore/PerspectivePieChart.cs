/*
 * Sets up a PieChartControl with a perspective look and a single starting slice. The constructor
 * runs ConfigureStyle first, covering text, tooltip, size, margin, angle, colour and shadow
 * settings. It then runs ResetSlices to fill the slice collection.
 */
namespace Ralvemex.UICore 
{
	using System.Drawing;
  	using System.Windows.Forms;
  	using Ralvemex.UICore.Base.PieChart;

    [ToolboxBitmap(typeof(PictureBox))]
    public class PerspectivePieChart : PieChartControl
    {
        public PerspectivePieChart()
        {
        	ConfigureStyle();
        	ResetSlices();
        }
        
        internal void ConfigureStyle()
		{
	        AllowText = false;
	        TextColor = Color.Black;
	        TextFont = new Font(ResourceStrings.ResolveString(-1914695051), 9, FontStyle.Bold, GraphicsUnit.Point, 0);
	        AllowToolTip = true;
	        ToolTipDelay = 0;
	        AllowHighlighting = true;
	        // The 150×150 size works with FitChart and the margin of 10 on each side.
	        this.Size = new Size(150, 150);
	        FitChart = true;
	        TopMargin = 10;
	        BottomMargin = 10;
	        LeftMargin = 10;
	        RightMargin = 10;
	        Depth = 0;
	        Angle = -25;
	        ColorAlpha = 125;
	        this.BackColor = SystemColors.Control;
	        EdgeColor = EdgeColorType.MoreDarkerThanSurface;
	        EdgeWidth = 2;
	        ShadowStyle = ShadowStyleType.Solid;
		}
		
	   internal void ResetSlices()
		{
			// Clearing first means a repeated call replaces the slices rather than appending to
			// them.
			Slices.Clear();
			// The one slice receives the same resolved resource string for both of its text
			// arguments.
			Slices.Add(new Slice(100, Color.LightGreen, 0, ResourceStrings.ResolveString(-1914693556), ResourceStrings.ResolveString(-1914693556)));
		}
	}
}
