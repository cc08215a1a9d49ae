namespace Ralvemex.UICore.Base.VideoBox {
    /// <summary>
    /// video scaling enumeration
    /// </summary>
    public enum ScalingType {
        /// <summary>
        /// None is 0 and the default, and Resize is 1.
        /// </summary>
        None,
        Resize,
    }
}
