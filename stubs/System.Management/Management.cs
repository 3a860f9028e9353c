// Stand-in for WMI (System.Management) on machines without it: the classes SystemInfoLib reads
// come from /proc when an instance is read.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace System.Management
{
    public class ManagementObject
    {
        private readonly Match Path;
        private Dictionary<string, object> Values;

        public ManagementObject(string path)
        {
            Path = Regex.Match(path, "^(\\w+)\\.(\\w+)=([\"'])(.*)\\3$");
        }

        internal ManagementObject(Dictionary<string, object> values)
        {
            Values = values;
        }

        public Dictionary<string, PropertyData> Properties
        {
            get { return Read().ToDictionary(p => p.Key, p => new PropertyData { Value = p.Value }, StringComparer.OrdinalIgnoreCase); }
        }

        public object this[string propertyName]
        {
            get { return GetPropertyValue(propertyName); }
        }

        /// <summary>
        /// A path whose class has no instance with that key value throws InvalidOperationException
        /// in this stub, where WMI throws ManagementException.
        /// </summary>
        public void Get()
        {
            string Key = Path.Groups[2].Value;
            Values = WmiClasses.Instances(Path.Groups[1].Value).FirstOrDefault(v => v.ContainsKey(Key) && Path.Groups[4].Value.Equals(v[Key]));
            if (Values == null)
            {
                throw new InvalidOperationException("Not found");
            }
        }

        /// <summary>
        /// A property the instance lacks gives null in this stub, unlike WMI, which throws
        /// ManagementException.
        /// </summary>
        public object GetPropertyValue(string propertyName)
        {
            object Value;
            Read().TryGetValue(propertyName, out Value);
            return Value;
        }

        private Dictionary<string, object> Read()
        {
            if (Values == null)
            {
                Get();
            }
            return Values;
        }
    }

    public class PropertyData
    {
        public object Value { get; internal set; }
    }

    public class ManagementObjectSearcher : ComponentModel.Component
    {
        private readonly string ClassName;

        public ManagementObjectSearcher(string queryString)
        {
            // Only a query of the form SELECT * FROM ClassName is read here, and any other query
            // yields no objects, whereas WMI parses full WQL.
            ClassName = Regex.Match(queryString, "^SELECT \\* FROM (\\w+)$", RegexOptions.IgnoreCase).Groups[1].Value;
        }

        public ManagementObjectCollection Get()
        {
            return new ManagementObjectCollection { Objects = WmiClasses.Instances(ClassName).Select(v => new ManagementObject(v)).ToList() };
        }
    }

    public class ManagementObjectCollection : ComponentModel.Component, IEnumerable
    {
        internal List<ManagementObject> Objects;

        public IEnumerator GetEnumerator()
        {
            return Objects.GetEnumerator();
        }
    }

    internal static class WmiClasses
    {
        // a processor's identification in /proc/cpuinfo, on x86 and on Arm
        private static readonly string[][] IdFields = { new[] { "cpu family", "model", "stepping" }, new[] { "CPU implementer", "CPU variant", "CPU part", "CPU revision" } };

        public static List<Dictionary<string, object>> Instances(string className)
        {
            List<Dictionary<string, object>> Found = new List<Dictionary<string, object>>();
            switch (className)
            {
                case "Win32_Processor":
                    foreach (string Block in File.ReadAllText("/proc/cpuinfo").Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        Dictionary<string, string> Fields = Regex.Matches(Block, "^(.+?)\\s*: ?(.*)$", RegexOptions.Multiline).Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
                        string[] Id = IdFields.FirstOrDefault(f => f.All(Fields.ContainsKey));
                        if (Fields.ContainsKey("processor"))
                        {
                            Found.Add(Instance("DeviceID", "CPU" + Found.Count));
                            Found.Last()["ProcessorId"] = Id == null ? null : string.Concat(Id.Select(f => Convert.ToInt32(Fields[f], Fields[f].StartsWith("0x") ? 16 : 10).ToString("X4")));
                        }
                    }
                    break;
                case "Win32_ComputerSystem":
                    Found.Add(Instance("TotalPhysicalMemory", ulong.Parse(Regex.Match(File.ReadAllText("/proc/meminfo"), "MemTotal:\\s+(\\d+)").Groups[1].Value) * 1024));
                    break;
                case "Win32_PerfFormattedData_PerfOS_Processor":
                    long[] Before = ReadCpuTimes();
                    Thread.Sleep(100);
                    long[] After = ReadCpuTimes();
                    long Total = After.Sum() - Before.Sum();
                    long Idle = After[3] + After[4] - Before[3] - Before[4];
                    Found.Add(Instance("Name", "_Total"));
                    Found[0]["PercentProcessorTime"] = (ulong)((Total - Idle) * 100 / Math.Max(Total, 1));
                    break;
            }
            return Found;
        }

        private static Dictionary<string, object> Instance(string name, object value)
        {
            return new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) { { name, value } };
        }

        private static long[] ReadCpuTimes()
        {
            // user, nice, system, idle, iowait, irq, softirq, steal (guest is in user)
            return File.ReadLines("/proc/stat").First().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Skip(1).Take(8).Select(long.Parse).ToArray();
        }
    }
}
