using System;
using System.Collections.Generic;

namespace Ralvemex.HDCore.Display.NVIDIA
{
    /// <summary>
    /// Detection runs once in the constructor. A failure is kept in initError and not thrown.
    /// </summary>
    public class NVIDIAGraphicCardHandler : IDisposable
    {
        #region Class-level declarations

        internal int temperatureCount;
        internal bool isAvailable;           // true if NVIDIA cards have been found during initialization.
        internal string initError = string.Empty;
        /// <summary>
        /// Holds at most 64 readings, counted across all GPUs.
        /// </summary>
        internal int[] temperatures = new int[64];                   // read only (used by public method).
        internal int[] sensorTypes = new int[64];                        // read only (used by public method). Will show GPU or PCB.
        internal int pciDownstreamWidth;
        internal NVIDIAInfo info;
        internal GraphicCardHandler.GraphicCardInfo cardInfo;

        #endregion Class-level declarations.

        #region Constructor

        public NVIDIAGraphicCardHandler()
        {
            this.Initialize();
        }

        #endregion Constructor

        #region Public functions

        /// <summary>
        /// Get the status of the NVIDIA capability.
        /// </summary>
        public bool Refresh()
        {
            // When detection failed, the arrays keep their zeros and nothing is queried.
            if (this.isAvailable)
            {
                // Clear local values.
                this.temperatures = new int[64];
                this.sensorTypes = new int[64];

                // Each get of Temperatures queries the driver again, so it is read once into a
                // local.
                List<NVIDIA_Temperature> m_temperatureGPUValues = this.info.Temperatures;

                // The list is flat across GPUs, so an index here is a reading index. One GPU with
                // two sensors gives indices 0 and 1.
                this.temperatureCount = m_temperatureGPUValues.Count;
                for (int i = 0; i < this.temperatureCount; i++)
                {
                    this.temperatures[i] = m_temperatureGPUValues[i].Temperature;
                    this.sensorTypes[i] = ToSensorCode(m_temperatureGPUValues[i].TemperatureType);
                }

                // Only the first GPU's lane width is read.
                this.pciDownstreamWidth = this.info.GetPciDownstreamWidth(0);
            }
            return this.isAvailable;
        }

        /// <summary>
        /// Get the current temperature value of the NIVIDEA GPU card.
        /// </summary>
        /// <param name="activeAdapterIndex">NVIDIA GPU adapter index (zero based).</param>
        public int GetCurrentTemperature(int activeAdapterIndex)
        {
            // Out-of-range indices return 0, the same value a zeroed slot holds.
            if (activeAdapterIndex >= this.temperatureCount)
            {
                return 0;
            }
            
            return this.temperatures[activeAdapterIndex];
        }

        /// <summary>
        /// Get the sensor type of the NVIDIA GPU temperature value.
        /// </summary>
        /// <param name="activeAdapterIndex">NVIDIA GPU adapter index (zero based).</param>
        public int GetSensorType(int activeAdapterIndex)
        {
            // Returns 0 for an index past the count, which SensorTypeName reports as unknown.
            if (activeAdapterIndex >= this.temperatureCount)
            {
                return 0;
            }
            return this.sensorTypes[activeAdapterIndex];
        }

        /// <summary>
        /// Get the PCI memory interface.
        /// </summary>
        /// <returns>Returns the active PCI memory interface i.e. PCI x8, PCI x16</returns>
        public int GetCurrentDownstreamWidthPCI()
        {
            return this.pciDownstreamWidth;
        }

        /// <summary>
        /// Get the NVIDIA graphics cad name.
        /// </summary>
        /// <param name="activeAdapterIndex">NVIDIA GPU adapter index (zero based).</param>
        public string GetCardName(int activeAdapterIndex)
        {
            // GPUName rebuilds the whole list with a native call per GPU on every access. Without
            // NVAPI (info was not built) there is no card to name.
            if (this.info == null || activeAdapterIndex >= this.info.PhysicalGPUCount)
            {
                return "N/A";
            }
            return this.info.GPUName[activeAdapterIndex];
        }

        /// <summary>
        /// Get the complete sretruct containing all info about the graphics. incl. memory type and size.
        /// </summary>
        public GraphicCardHandler.GraphicCardInfo GetCardInfo()
        {
            return this.cardInfo;
        }

        /// <summary>
        /// Get the number of NVIDIA GPU's detected.
        /// </summary>
        public int GetCardCount()
        {
            return this.info == null ? 0 : this.info.PhysicalGPUCount;
        }

        /// <summary>
        /// Will return true if a NVIDIA GPU has been detected.
        /// </summary>
        public bool CardInstalled()
        {
            return this.GetCardCount() > 0;
        }

        public void Dispose()
        {
        }
        #endregion Public functions

        #region Private functions

        /// <summary>
        /// Initialize and detect any NVIDIA cards using the NVAPI library.
        /// </summary>
        internal void Initialize()
        {
            try
            {
                // NVIDIAInfo is built first, so if it throws, cardInfo is never read. Either
                // failure leaves isAvailable false.
                this.info = new NVIDIAInfo();
                this.cardInfo = GraphicCardHandler.GetGraphicCardInfo();
                this.isAvailable = true;
            }
            catch (Exception ex)
            {
                this.initError = this.BuildErrorReport(ex);
                this.isAvailable = false;
            }

        }

        /// <summary>
        /// Recursively generate a string containing all Exception information.
        /// </summary>
        internal string BuildErrorReport(Exception ex)
        {
            // Recursion appends one block per nested exception, outermost first, with no separator
            // between blocks.
            string errMessage = string.Format("Exception message: {0}\r\nExceptionType: {1}\r\nStack trace: {2}",
                ex.Message, ex.GetType(), ex.StackTrace);

            if (ex.InnerException != null)
            {
                errMessage += this.BuildErrorReport(ex.InnerException);
            }
            return errMessage;
        }

        /// <summary>
        /// Will return the assigned int value for an enum.
        /// </summary>
        internal int ToSensorCode(NVIDIA_TemperatureType type)
        {
            // These codes must match those in SensorTypeName. -1 and any other value map to
            // "Unknown.".
            switch (type)
            {
                case NVIDIA_TemperatureType.GPU:
                    {
                        return 1;
                    }
                case NVIDIA_TemperatureType.PCB:
                    {
                        return 8;
                    }
                default:    // unknown or not detected.
                    {
                        return -1;
                    }
            }
        }

        /// <summary>
        /// Will translate a value from the NVIDIA_TemperatureType assignment.
        /// </summary>
        internal string SensorTypeName(int type)
        {
            switch (type)
            {
                case 1:
                    {
                        return "GPU temperature.";
                    }
                case 8:
                    {
                        return "PCB temperature.";
                    }
                default:
                    {
                        return "Unknown.";
                    }
            }
        } 
        #endregion Private functions
    }
}
