/*
 * Finds physical NVIDIA GPUs through the native loader and reads their names, PCI lane width and
 * thermal sensors. The constructor calls Enumerate, which fills the handle array and the count.
 * Later queries index that array, and an index at or past the count returns the default (0 or an
 * empty name) without a native call. GPUName and Temperatures rebuild their lists on every access,
 * so each read makes fresh native calls for each GPU.
 */
using System;
using System.Collections.Generic;

namespace Ralvemex.HDCore.Display.NVIDIA
{
    public class NVIDIAInfo
    {
        #region Class-level declarations

        /// <summary>
        /// Stays 0 when enumeration fails, which makes every per-GPU loop and lookup do nothing.
        /// </summary>
        private int physicalGPUCount;
        private IntPtr[] physicalGPUHandle = new IntPtr[64];
        private readonly NativeLoader nvidiaAPI = new NativeLoader();
        /// <summary>
        /// Holds the last list built by ReadTemperatures. Each call assigns a new list, so a list
        /// handed out earlier is not changed by later reads.
        /// </summary>
        private List<NVIDIA_Temperature> _temperatures = new List<NVIDIA_Temperature>();

        #endregion Class-level declarations

        #region Constructor

        public NVIDIAInfo()
        {
            this.Enumerate();
        }

        #endregion Constructor

        #region Private functions

        /// <summary>
        /// Get the GPUs current PCI clock interface speed.
        /// </summary>
        internal int GetPciDownstreamWidth(int gpuIndex)
        {
            int currentDownstreamWidthInLanes = 0;
            // Only an index below the enumerated count reaches the native call; any other index
            // returns 0.
            if (gpuIndex < this.physicalGPUCount)
            {
                this.nvidiaAPI.QueryUint(this.physicalGPUHandle[gpuIndex], ref currentDownstreamWidthInLanes);
            }
            return currentDownstreamWidthInLanes;
        }

        /// <summary>
        /// Get the GPU NVIDIA cadr name.
        /// </summary>
        internal string GetGpuName(int gpuIndex)
        {
            string gpuName = string.Empty;
            if (gpuIndex < this.physicalGPUCount)
            {
                string strBuffer = string.Empty;
                // A status of 0 means success. On any other status the buffer is ignored and the
                // name stays empty, but the GPU still gets an entry in GetGpuNames.
                if ((int)this.nvidiaAPI.QueryString(this.physicalGPUHandle[gpuIndex], ref strBuffer) == 0)
                {
                    gpuName = strBuffer;
                }
            }
            return gpuName.Trim();
        }

        /// <summary>
        /// Build a list of the names of the active GPUs.
        /// </summary>
        internal List<string> GetGpuNames()
        {
            // Adds one entry per GPU in index order, so list position i matches handle i.
            List<string> names = new List<string>(this.physicalGPUCount);

            for (int i = 0; i < this.physicalGPUCount; i++)
            {
                names.Add(this.GetGpuName(i));
            }
            return names;
        }

        /// <summary>
        /// Get the handle to teh physical GPU and create a collection to hold the handles.
        /// </summary>
        internal void Enumerate()
        {
            // A fresh array is passed by ref so the native query can fill it. The count is stored
            // only on success; on failure it keeps its earlier value, which is 0 when called from
            // the constructor.
            this.physicalGPUHandle = new IntPtr[64];
            uint gpuCount = 0;
            if ((int)this.nvidiaAPI.QueryArray(ref this.physicalGPUHandle, ref gpuCount) == 0)
            {
                this.physicalGPUCount = (int)gpuCount;
            }
        }

        /// <summary>
        /// Returns a colleciton of NVIDIA temperatures
        /// </summary>
        internal List<NVIDIA_Temperature> ReadTemperatures()
        {
            this._temperatures = new List<NVIDIA_Temperature>();
            for (int i = 0; i < this.physicalGPUCount; i++)
            {
                NativeInfo gpuThermalSettings = default(NativeInfo);
                // A GPU whose query fails adds no entries, so list position does not follow GPU
                // index. For example, GPUs with 2 and 1 sensors give three entries with
                // PhysicalGPUIndex 0, 0 and 1.
                if ((int)this.nvidiaAPI.QueryStruct(this.physicalGPUHandle[i], 15u, ref gpuThermalSettings) == 0)
                {
                    // The count reported in the native struct bounds how many sensor slots are
                    // read.
                    for (int j = 0; j < gpuThermalSettings.count; j++)
                    {
                        NVIDIA_Temperature temperatureData = new NVIDIA_Temperature();

                        temperatureData.PhysicalGPUIndex = i;
                        temperatureData.Temperature = (int)gpuThermalSettings.sensor[j].currentTemp;
                        // GPU maps to GPU and BOARD maps to PCB; any other target becomes UNKNOWN.
                        switch (gpuThermalSettings.sensor[j].target)
                        {
                            case ThermalSensorTarget.GPU:
                                {
                                    temperatureData.TemperatureType = NVIDIA_TemperatureType.GPU;
                                    break;
                                }
                            case ThermalSensorTarget.BOARD:
                                {
                                    temperatureData.TemperatureType = NVIDIA_TemperatureType.PCB;
                                    break;
                                }
                            default:
                                {
                                    temperatureData.TemperatureType = NVIDIA_TemperatureType.UNKNOWN;
                                    break;
                                }
                        }

                        this._temperatures.Add(temperatureData);
                    }
                }

            }
            return this._temperatures;
        } 

        #endregion Private functions

        #region Properties

        /// <summary>
        /// Returns the number of physical GPUs on the system.
        /// </summary>
        public int PhysicalGPUCount
        {
            get { return this.physicalGPUCount; }
        }

        /// <summary>
        /// Returns all available physical GPUs.
        /// </summary>
        public List<string> GPUName
        {
            // The list is rebuilt with one native call per GPU each time this is read.
            get { return this.GetGpuNames(); }
        }

        /// <summary>
        /// Returns all available NVIDIA GPU cards temperatures.
        /// </summary>
        public List<NVIDIA_Temperature> Temperatures
        {
            // Each read runs a new thermal query on every GPU and replaces the stored list.
            get { return this.ReadTemperatures(); }
        } 
        #endregion Properties
    }
}
