// Stand-in for System.Management (WMI), whose Mono build throws NotImplementedException.
// Whatever class is asked for, it serves win32_processor: one object per physical processor of this machine, read
// from /proc/cpuinfo, whose "processorID" is the processor's vendor and CPUID signature.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// A property that was never set gives null in this stub, unlike System.Management, whose
        /// indexer throws a ManagementException for a property the object does not have.
        /// </summary>
        public object this[string propertyName]
        {
            get { object value; return properties.TryGetValue(propertyName, out value) ? value : null; }
            internal set { properties[propertyName] = value; }
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementClass
    {
        public ManagementClass(string path)
        {
        }

        public ManagementObjectCollection GetInstances()
        {
            var processors = new List<ManagementObject>();
            var seen = new HashSet<string>();
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines("/proc/cpuinfo"))
            {
                int colon = line.IndexOf(':');
                if (colon > 0)
                {
                    fields[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                    continue;
                }
                AddProcessor(fields, seen, processors);
                fields = new Dictionary<string, string>();
            }
            AddProcessor(fields, seen, processors);
            return new ManagementObjectCollection(processors);
        }

        private static void AddProcessor(Dictionary<string, string> fields, HashSet<string> seen, List<ManagementObject> processors)
        {
            string physicalId;
            if (fields.Count == 0 || !seen.Add(fields.TryGetValue("physical id", out physicalId) ? physicalId : "0"))
            {
                return;
            }
            int family = Field(fields, "cpu family"), model = Field(fields, "model"), stepping = Field(fields, "stepping");
            // CPUID leaf 1 signature: extended family and model, family, model, stepping.
            int signature = (Math.Max(family - 15, 0) << 20) | ((model >> 4) << 16) | (Math.Min(family, 15) << 8) | ((model & 15) << 4) | stepping;
            string vendor;
            fields.TryGetValue("vendor_id", out vendor);
            var processor = new ManagementObject();
            processor["processorID"] = (vendor ?? "") + signature.ToString("X8");
            processors.Add(processor);
        }

        private static int Field(Dictionary<string, string> fields, string name)
        {
            string text;
            int value;
            return fields.TryGetValue(name, out text) && int.TryParse(text, out value) ? value : 0;
        }
    }
}
