/*
 * Event data for a created device: null is rejected, and the property holds a new Device built
 * from the argument's five values, not the argument itself.
 */
using System;
using NET.Models;

namespace NET.Common.Events
{
    public class DeviceCreatedEventArgs : EventArgs
    {
        public Device Device { get; }

        public DeviceCreatedEventArgs(Device device)
        {
            if (device is null)
            {
                throw new ArgumentNullException(nameof(device));
            }

            Device = new Device(device.DeviceId, device.DeviceName, device.DeviceDisplayName, device.HasDeckLayout, device.Simulation);
        }
    }
}
