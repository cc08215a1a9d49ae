namespace Ralvemex.UICore.Base.VideoBox {
    /// <summary>
    /// play type enumeration
    /// </summary>
    public enum PlayType {
        /// <summary>
        /// Normal is 0 and the default, and Endless is 1.
        /// </summary>
        Normal,
        Endless,
    }
}
