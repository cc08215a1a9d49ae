namespace Ralvemex.UICore.Base.Knob {
    /// <summary>
    /// knob color effect enumeration
    /// </summary>
    public enum EffectType {
        /// <summary>
        /// Normal is 0, so an unassigned field reads as Normal.
        /// </summary>
        Normal,
        Filled,
        Gradient,
    }
}
