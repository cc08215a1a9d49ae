namespace Ralvemex.UICore.Base.VideoBox {
    /// <summary>
    /// audio information state enumeration
    /// </summary>
    public enum AudioStateType {
        /// <summary>
        /// Normal is 0 and the default, and Mute is 1.
        /// </summary>
        Normal,
        Mute
    }
}
