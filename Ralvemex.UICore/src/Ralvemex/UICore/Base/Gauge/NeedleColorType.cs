namespace Ralvemex.UICore.Base.Gauge {
    /// <summary>
    /// needle color enumeration
    /// </summary>
    public enum NeedleColorType {
        /// <summary>
        /// Values run 0 to 6 in declaration order, so inserting or reordering shifts every later
        /// number.
        /// </summary>
        Gray,
        Red,
        Green,
        Blue,
        Yellow,
        Violet,
        Magenta,
    }
}
