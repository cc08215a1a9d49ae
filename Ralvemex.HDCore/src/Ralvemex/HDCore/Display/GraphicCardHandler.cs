/*
 * Reads display adapter details from WMI on the local machine into a value struct.
 * GetGraphicCardInfo runs one Win32_VideoController query and copies the name, driver version,
 * adapter memory and current display mode into GraphicCardInfo. The two enums turn the numeric
 * memory and architecture codes into named values.
 */
using System;
using System.Management;

namespace Ralvemex.HDCore.Display
{
    /// <summary>
    /// Graphic card detection.
    /// </summary>
    public static class GraphicCardHandler
    {
        /// <summary>
        /// Members are numbered upward from 1 in the order listed, so Unknown is 2, VRAM is 3 and
        /// SGRAM is 13. A code outside 1 to 13 still casts but matches no name.
        /// </summary>
        public enum GraphicCardMemoryType : int
        {
            Other = 1, Unknown, VRAM, DRAM, SRAM, WRAM, EDORAM,
            BurstSynchronousDRAM, PipelinedBurstSRAM, CDRAM, D3RAM, SDRAM, SGRAM
        }

        public enum GraphicCardArchitectureType : int
        {
            Other = 1, Unknown = 2, CGA = 3, EGA = 4, VGA = 5, SVGA = 6, MDA = 7, HGC = 8, MCGA = 9, A8514 = 10, XGA = 11, LinearFrameBuffer = 12
        }

        public struct GraphicCardInfo
        {
            public string Name;
            public Version Driver;
            public long Memory;
            public GraphicCardMemoryType MemoryType;
            public GraphicCardArchitectureType Architecture;
            public int BitsPerPixel;
            public long Colors;
            public int HorizontalResolution;
            public int VerticalResolution;
            public int RefreshRate;
        }

        public static GraphicCardInfo GetGraphicCardInfo()
        {
            GraphicCardInfo m_info = new GraphicCardInfo();

            // The dot in this WMI path names the local machine.
            ManagementScope scope = new ManagementScope("\\\\.\\ROOT\\cimv2");
            ObjectQuery query = new ObjectQuery("SELECT * FROM " + "Win32_VideoController");

            // Only the first controller returned is read. With no controllers the default struct
            // comes back: Name and Driver null, all numbers zero. The searcher and its results are
            // released on the way out, the controller once it is read.
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query))
            using (ManagementObjectCollection results = searcher.Get())
            foreach (ManagementObject obj in results)
            {
                m_info.Name = ((string)obj["Name"]).Trim();
                m_info.Driver = new Version(((string)obj["DriverVersion"]).Trim());
                m_info.Memory = (long)Convert.ToDouble(obj["AdapterRAM"]);
                // The code is cast to the enum without a range check, so a VideoMemoryType of 3
                // becomes VRAM.
                m_info.MemoryType = (GraphicCardMemoryType)(int)Convert.ToDouble(obj["VideoMemoryType"]);
                m_info.Architecture = (GraphicCardArchitectureType)(int)Convert.ToDouble(obj["VideoArchitecture"]);
                m_info.BitsPerPixel = (int)Convert.ToDouble(obj["CurrentBitsPerPixel"]);
                m_info.Colors = (long)Convert.ToDouble(obj["CurrentNumberOfColors"]);
                m_info.HorizontalResolution = (int)Convert.ToDouble(obj["CurrentHorizontalResolution"]);
                m_info.VerticalResolution = (int)Convert.ToDouble(obj["CurrentVerticalResolution"]);
                m_info.RefreshRate = (int)Convert.ToDouble(obj["CurrentRefreshRate"]);
                obj.Dispose();
                return m_info;
            }

            return m_info;
        }
    }
}
