namespace Ralvemex.HDCore.Display.NVIDIA
{
    /// <summary>
    /// Class used to store the temperature value.
    /// </summary>
    public class NVIDIA_Temperature
    {
        public int PhysicalGPUIndex;
        public int Temperature;
        /// <summary>
        /// Stays UNKNOWN unless the sensor target is recognised.
        /// </summary>
        public NVIDIA_TemperatureType TemperatureType = NVIDIA_TemperatureType.UNKNOWN;
    }
}
