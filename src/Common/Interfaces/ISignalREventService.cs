/*
 * Contract for a service that exposes four typed events, each paired with an On method taking the
 * same EventArgs type; StartAsync is the one asynchronous member.
 */
using NET.Common.Events;
using NET.Models;
using System;
using System.Threading.Tasks;

namespace NET.Common.Interfaces
{
    public interface ISignalREventService
    {
        event EventHandler<RuntimeTraceEventArgs> RuntimeTraceEvent;
        event EventHandler<RuntimeStatusEventArgs> RuntimeStatusEvent;
        event EventHandler<ProgressChangedEventArgs> ProgressChangedEvent;
        event EventHandler<DeviceCreatedEventArgs> DeviceCreatedEvent;

        void OnDeviceCreatedEvent(DeviceCreatedEventArgs e);
        void OnProgressChangedEvent(ProgressChangedEventArgs e);
        void OnRuntimeTraceEvent(RuntimeTraceEventArgs e);
        void OnRuntimeStatusEvent(RuntimeStatusEventArgs e);

        Task StartAsync();
    }
}
