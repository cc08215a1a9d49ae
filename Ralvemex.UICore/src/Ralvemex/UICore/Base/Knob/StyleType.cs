namespace Ralvemex.UICore.Base.Knob {
    /// <summary>
    /// knob style enumeration
    /// </summary>
    public enum StyleType {
        Flat,
        Solid,
        Star,
        /// <summary>
        /// Value 3 is left unused, so Metallic, Image and None take 5, 6 and 7.
        /// </summary>
        Wave = 4,
        Metallic,
        Image,
        None
    }
}
