using System.Drawing;

using Ralvemex.UICore.Base.PieChart;



/// <summary>
/// Picks the edge colour of a pie slice from its fill colour.
/// </summary>
internal struct EdgeColorHelper
{
	#region Variables
	/// <summary>
	/// Compared with Color.GetBrightness, the HSL lightness from 0 to 1. Gray (128,128,128) is
	/// about 0.50 and counts as bright; navy (0,0,128) is about 0.25 and counts as dark; exactly
	/// 0.4 counts as dark.
	/// </summary>
	internal static readonly float BrightnessThreshold = 0.4F;
	#endregion Variables


	public static Color GetEdgeColor(EdgeColorType edgeColorType, Color pieColor)
	{
		float brightnessEnhancement = 0;

		//check if edge color is a contrast type
		if (edgeColorType == EdgeColorType.Contrast
		    || edgeColorType == EdgeColorType.EnhancedContrast)
		{
			// Contrast and EnhancedContrast become a darker or lighter kind, so the switch below
			// never sees them.
			edgeColorType = ResolveContrastType(pieColor, edgeColorType);
		}//end of if statement

		switch (edgeColorType)
		{
			case EdgeColorType.SystemColor:
				{
					return SystemColors.WindowText;
				}
			case EdgeColorType.SurfaceColor:
				{
					return pieColor;
				}
			case EdgeColorType.FullContrast:
				{
					return GetContrastColor(pieColor);
				}
			case EdgeColorType.DarkerThanSurface:
				{
					// Negative factors darken and positive factors lighten.
					brightnessEnhancement = PieColor.brightnessEnhancementFactor1 * -1;
					break;
				}
			case EdgeColorType.MoreDarkerThanSurface:
				{
					brightnessEnhancement = PieColor.brightnessEnhancementFactor2 * -1;
					break;
				}
			case EdgeColorType.LighterThanSurface:
				{
					brightnessEnhancement = PieColor.brightnessEnhancementFactor1;
					break;
				}
			case EdgeColorType.MoreLighterThanSurface:
				{
					brightnessEnhancement = PieColor.brightnessEnhancementFactor2;
					break;
				}
			case EdgeColorType.None:
				{
					return Color.Transparent;
				}
		}//end of switch statement

		// Types not handled in the switch pass 0 here.
		return PieColor.CreateColorWithCorrectedLightness(pieColor, brightnessEnhancement);
		//end of method GetEdgeColor
	}//end of method

	internal static EdgeColorType ResolveContrastType(Color sliceColor, EdgeColorType contrastColorType)
	{
		if (sliceColor.GetBrightness() > EdgeColorHelper.BrightnessThreshold)
		{
			if (contrastColorType == EdgeColorType.Contrast)
			{
				return EdgeColorType.DarkerThanSurface;
			}
			else
			{
				return EdgeColorType.MoreDarkerThanSurface;
			}
		}//end of if statement
		else
		{
			if (contrastColorType == EdgeColorType.Contrast)
			{
				return EdgeColorType.LighterThanSurface;
			}
			else
			{
				return EdgeColorType.MoreLighterThanSurface;
			}
		}//end of else statement
		//end of method ResolveContrastType
	}//end of method

	internal static Color GetContrastColor(Color sliceColor)
	{
		// Black edge on bright slices, white on dark ones.
		if (sliceColor.GetBrightness() > EdgeColorHelper.BrightnessThreshold)
		{
			return Color.Black;
		}//end of if statement
		else
		{
			return Color.White;
		}//end of else statement
	}//end of method
}//end of struct
