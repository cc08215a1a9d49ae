namespace Ralvemex.UICore.Base.Knob {
    /// <summary>
    /// knob metallic style point enumeration
    /// </summary>
    public enum PositionType {
        /// <summary>
        /// Top is 0 and the default, and Bottom is 1.
        /// </summary>
        Top,
        Bottom,
    }
}
