namespace Ralvemex.UICore.Base.ImageBox {
    /// <summary>
    /// image effect enumeration
    /// </summary>
    public enum EffectType {
        /// <summary>
        /// Original is 0 and so the default, and the rest follow in order up to 6.
        /// </summary>
        Original,
        GrayScale,
        Sepia,
        Invert,
        Transparent,
        Brighter,
        Darker,
    }
}
