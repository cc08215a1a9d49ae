namespace Ralvemex.UICore.Base.Gauge {
    /// <summary>
    /// needle type enumeration
    /// </summary>
    public enum NeedleType {
        /// <summary>
        /// Advance is 0, the value of an unset field, and Simple is 1.
        /// </summary>
        Advance,
        Simple,
    }
}
