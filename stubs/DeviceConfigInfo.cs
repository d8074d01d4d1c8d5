// Stand-in for the instrument configuration's device lookup: reads the device list Devices.txt beside the program.
using System;
using System.IO;
using System.Linq;

namespace ThermoFisher.Foundation.Configuration
{
    public class DeviceConfigInfo
    {
        private const string DeviceListFileName = "Devices.txt";

        public DeviceConfigInfo(string deviceName)
        {
            string[] fields = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DeviceListFileName))
                .Select(line => line.Split('|'))
                .FirstOrDefault(line => line.Length == 3 && line[0].Trim() == deviceName);
            if (fields == null)
            {
                throw new ArgumentException("Device not found in the instrument configuration: " + deviceName);
            }
            DeviceType = (DeviceType)Enum.Parse(typeof(DeviceType), fields[1].Trim());
            UIProgId = fields[2].Trim();
        }

        public DeviceType DeviceType { get; private set; }

        public string UIProgId { get; private set; }
    }
}
