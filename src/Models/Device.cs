/*
 * Holds one device as the runtime server announces it. The hub's JSON fields bind to the
 * constructor parameters by name, and every property is fixed once it is set.
 */
namespace NET.Models
{
    public class Device
    {
        public string DeviceId { get; }
        public string DeviceName { get; }
        public string DeviceDisplayName { get; }
        public bool HasDeckLayout { get; }
        public bool Simulation { get; }

        public Device(string deviceId, string deviceName, string deviceDisplayName, bool hasDeckLayout, bool simulation)
        {
            DeviceId = deviceId;
            DeviceName = deviceName;
            DeviceDisplayName = deviceDisplayName;
            HasDeckLayout = hasDeckLayout;
            Simulation = simulation;
        }
    }
}
