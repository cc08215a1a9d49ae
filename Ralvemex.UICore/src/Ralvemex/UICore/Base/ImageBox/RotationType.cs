namespace Ralvemex.UICore.Base.ImageBox {
    /// <summary>
    /// image rotation enumeration
    /// </summary>
    public enum RotationType {
        /// <summary>
        /// Each value equals its angle in degrees, so casting Degree90 to int gives 90.
        /// </summary>
        Degree0,
        Degree90 = 90,
        Degree180 = 180,
        Degree270 = 270,
    }
}
