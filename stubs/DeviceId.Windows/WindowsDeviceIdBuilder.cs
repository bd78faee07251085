// Stand-in for DeviceId.Windows (OnWindows, WindowsDeviceIdBuilder) and DeviceId.Windows.Wmi
// (AddProcessorId, AddMotherboardSerialNumber), which are not served. The components are read
// from WMI, so each machine keeps its own device id; elsewhere than Windows nothing is added.
using System;
using System.Linq;
using System.Management;
using DeviceId.Components;

namespace DeviceId
{
    /// <summary>
    /// On Windows only, the callback gets a builder whose added components read WMI lazily: every
    /// instance's value of the property, with empty values dropped, sorted and joined by commas.
    /// </summary>
    public static class WindowsDeviceIdBuilderExtensions
    {
        public static DeviceIdBuilder OnWindows(this DeviceIdBuilder builder, Action<WindowsDeviceIdBuilder> windowsBuilderConfiguration)
        {
            if (OperatingSystem.IsWindows())
            {
                windowsBuilderConfiguration?.Invoke(new WindowsDeviceIdBuilder(builder));
            }
            return builder;
        }
    }

    public class WindowsDeviceIdBuilder
    {
        private readonly DeviceIdBuilder _baseBuilder;

        public WindowsDeviceIdBuilder(DeviceIdBuilder baseBuilder)
        {
            _baseBuilder = baseBuilder;
        }

        public WindowsDeviceIdBuilder AddProcessorId()
        {
            _baseBuilder.AddComponent("ProcessorId", new DeviceIdComponent(() => GetWmiValue("Win32_Processor", "ProcessorId")));
            return this;
        }

        public WindowsDeviceIdBuilder AddMotherboardSerialNumber()
        {
            _baseBuilder.AddComponent("MotherboardSerialNumber", new DeviceIdComponent(() => GetWmiValue("Win32_BaseBoard", "SerialNumber")));
            return this;
        }

        private static string GetWmiValue(string className, string propertyName)
        {
            using var searcher = new ManagementObjectSearcher($"SELECT {propertyName} FROM {className}");
            var values = searcher.Get().Cast<ManagementBaseObject>()
                .Select(x => x[propertyName]?.ToString())
                .Where(x => !string.IsNullOrEmpty(x))
                .OrderBy(x => x);
            return string.Join(",", values);
        }
    }
}
