namespace Ralvemex.UICore.Base.VideoBox {
    /// <summary>
    /// playing state enumeration
    /// </summary>
    public enum VideoStateType {
        Stop,
        Pause,
        Play,
        /// <summary>
        /// Stop, Pause and Play take 0 to 2, and Unknown is 10, so 3 to 9 stay unused.
        /// </summary>
        Unknown = 10,
    }
}
