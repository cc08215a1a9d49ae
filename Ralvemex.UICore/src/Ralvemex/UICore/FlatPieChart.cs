namespace Ralvemex.UICore {
	using System.Drawing;
	using System.Windows.Forms;

	[ToolboxBitmap(typeof(PictureBox))]
	public class FlatPieChart : Ralvemex.UICore.Base.PieChart.PieChartControl {
		public FlatPieChart() {
			ApplyDefaultStyle();
			PopulateSlices();
		}
		internal void ApplyDefaultStyle() {
			AllowText = false;
			TextColor = Color.Black;
			TextFont = new Font(ResourceStrings.ResolveString(-1914695051), 9.0f, FontStyle.Bold, GraphicsUnit.Point, 0);
			AllowToolTip = false;
			ToolTipDelay = 0;
			AllowHighlighting = false;
			Size = new Size(150, 150);
			FitChart = true;
			TopMargin = 10.0f;
			BottomMargin = 10.0f;
			LeftMargin = 10.0f;
			RightMargin = 10.0f;
			Depth = 0;
			Angle = 0;
			ColorAlpha = 255;
			BackColor = SystemColors.Control;
			EdgeColor = Ralvemex.UICore.Base.PieChart.EdgeColorType.SurfaceColor;
			EdgeWidth = 0f;
			ShadowStyle = Ralvemex.UICore.Base.PieChart.ShadowStyleType.Gradient;
		} /* ApplyDefaultStyle */
		internal void PopulateSlices() {
			Slices.Clear();
			Slices.Add(new Ralvemex.UICore.Base.PieChart.Slice(new decimal(100), Color.LightBlue, 0, ResourceStrings.ResolveString(-1914693556), ResourceStrings.ResolveString(-1914693556)));
		} /* PopulateSlices */
	} /* FlatPieChart */
} /* Ralvemex.UICore */
