// Stand-in for the instrument configuration's device types: only the values that this program tells apart.
namespace ThermoFisher.Foundation.Configuration
{
    public enum DeviceType
    {
        Injector,
        Detector
    }
}
