/*
 * Enumerates pie chart edge color choices; members take implicit values zero through nine in
 * declaration order, so inserting one renumbers later members.
 */
namespace Ralvemex.UICore.Base.PieChart {
    /// <summary>
    /// Pie chart edge color enumeration
    /// </summary>
    public enum EdgeColorType {
        None,
        SystemColor,
        SurfaceColor,
        DarkerThanSurface,
        MoreDarkerThanSurface,
        LighterThanSurface,
        MoreLighterThanSurface,
        Contrast,
        EnhancedContrast,
        FullContrast
    }
}
