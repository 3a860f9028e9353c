// Stand-in for Windows' "Memory" performance counter category on machines without it: after
// Install(), "Available MBytes" follows MemAvailable of /proc/meminfo in this process.
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;

namespace RENVELIN.RD.Cool.SystemInfoLib
{
    public static class MemoryCounter
    {
        private static Timer Refresh;

        public static void Install()
        {
            if (PerformanceCounterCategory.Exists("Memory"))
            {
                return;
            }
            PerformanceCounterCategory.Create("Memory", "", PerformanceCounterCategoryType.SingleInstance, "Available MBytes", "");
            PerformanceCounter Available = new PerformanceCounter("Memory", "Available MBytes", false);
            TimerCallback Update = State => Available.RawValue = long.Parse(Regex.Match(File.ReadAllText("/proc/meminfo"), "MemAvailable:\\s+(\\d+)").Groups[1].Value) / 1024;
            Update(null);
            Refresh = new Timer(Update, null, 250, 250);
        }
    }
}
