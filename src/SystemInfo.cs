/*
 * Reads hardware and load figures of the local Windows machine through WMI and a performance
 * counter. Each public method is static and standalone; only the physical memory reading goes
 * through QueryComputerSystem, which returns a named Win32_ComputerSystem property as a string.
 */
using System;
using System.Management;

namespace RENVELIN.RD.Cool.SystemInfoLib
{
    public class SystemInfo
    {
        /// <summary>
        /// 取得CPUSerial
        /// </summary>
        public static string GetCPUSerial()
        {
            string ClassName = "Win32_Processor";
            string DeviceID = "CPU0";
            // Binds directly to the processor instance whose DeviceID is CPU0, so only that
            // processor's ProcessorId is read.
            ManagementObject MgmtPrc = new ManagementObject(ClassName + ".DeviceID=\"" + DeviceID + "\"");
            return MgmtPrc.GetPropertyValue("ProcessorId").ToString();
        }
        /// <summary>
        /// 取得硬體PhysicalMemory （MB）
        /// </summary>
        public static double GetTotalPhsicalMemory()
        {
            // Dividing bytes by 1024 twice gives megabytes, e.g. 8589934592 bytes becomes 8192.
            return Convert.ToDouble(QueryComputerSystem("totalphysicalmemory")) / 1024 / 1024;
        }
        /// <summary>
        /// 取得有剩餘物理RAM
        /// </summary>
        public static float GetAvailableMemory()
        {
            using (System.Diagnostics.PerformanceCounter AvailableMBytes = new System.Diagnostics.PerformanceCounter("Memory", "Available MBytes"))
            {
                // One NextValue read; the counter already reports megabytes.
                return AvailableMBytes.NextValue();
            }
        }
        public static double GetProcessoTime()
        {
            ManagementObject ObjMo = new ManagementObject("Win32_PerfFormattedData_PerfOS_Processor.Name='_Total'");
            // Get loads the _Total instance, so PercentProcessorTime covers all processors
            // together.
            ObjMo.Get();
            return Convert.ToDouble(ObjMo.Properties["PercentProcessorTime"].Value);
        }

        /// <summary>
        /// QueryComputerSystem
        /// </summary>
        private static string QueryComputerSystem(string type)
        {
            // Stays null if the query finds no objects; with several, the last object's value is
            // returned.
            String strTmp = null;

            // Instantiate an object searcher
            using (ManagementObjectSearcher oMOS =
               new ManagementObjectSearcher("SELECT * FROM Win32_ComputerSystem"))
            // collect the management objects generated via the query
            using (ManagementObjectCollection oReturnCollection = oMOS.Get())
            // loop through the computer system objects found
            foreach (ManagementObject oReturn in oReturnCollection)
            {
                // read the requested property
                strTmp = oReturn[type].ToString();
            }

            return strTmp;
        }
    }
}
