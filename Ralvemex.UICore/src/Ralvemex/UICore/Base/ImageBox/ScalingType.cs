namespace Ralvemex.UICore.Base.ImageBox {
    /// <summary>
    /// image scaling enumeration
    /// </summary>
    public enum ScalingType {
        /// <summary>
        /// None is 0 and the default, and the later members take 1 to 5 by position.
        /// </summary>
        None,
        ZoomWidth,
        ZoomHeight,
        Resize,
        ResizeWidth,
        ResizeHeight,
    }
}
