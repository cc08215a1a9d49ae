namespace Ralvemex.UICore.Base.PieChart {
    /// <summary>
    /// Pie chart shodow style enumeration
    /// </summary>
    public enum ShadowStyleType {
        /// <summary>
        /// None is 0 and the default, Solid is 1 and Gradient 2.
        /// </summary>
        None,
        Solid,
        Gradient,
    }
}
