/*
 * Turns messages from the runtime server's SignalR hub into .NET events. The constructor builds
 * the connection from the configured hub URL and registers one handler per message name. Each
 * handler wraps the deserialized payload in its event args and passes it to the matching On
 * method. Nothing arrives until StartAsync has completed.
 */
using Microsoft.AspNetCore.SignalR.Client;
using NET.Common;
using NET.Common.Events;
using NET.Common.Interfaces;
using NET.Models;
using NET.Providers;
using System;
using System.Threading.Tasks;

namespace NET.Services;

/// <summary>
/// Listens on the runtime server's hub and raises one event per message kind.
/// </summary>
public class SignalREventService : ISignalREventService
{
    private readonly HubConnection _hubConnection;

    public event EventHandler<RuntimeTraceEventArgs>? RuntimeTraceEvent;
    public event EventHandler<RuntimeStatusEventArgs>? RuntimeStatusEvent;
    public event EventHandler<ProgressChangedEventArgs>? ProgressChangedEvent;
    public event EventHandler<DeviceCreatedEventArgs>? DeviceCreatedEvent;

    public SignalREventService()
    {
        // Only the URL is configured, so the client's default JSON protocol applies and no
        // automatic reconnect is set up.
        _hubConnection = new HubConnectionBuilder().WithUrl(new ConfigProvider().SignalRHubURL).Build();
        // Handlers are registered before StartAsync can run, so the first messages are not missed.
        // Each type argument decides how that payload is deserialized.
        _hubConnection.On<string>(SignalRMessages.RuntimeTraceEvent,
            message => OnRuntimeTraceEvent(new RuntimeTraceEventArgs(message)));
        _hubConnection.On<RuntimeStatusArgs>(SignalRMessages.RuntimeStatusEvent,
            runtimeStatus => OnRuntimeStatusEvent(new RuntimeStatusEventArgs(runtimeStatus)));
        _hubConnection.On<Device>(SignalRMessages.DeviceCreatedEvent,
            device => OnDeviceCreatedEvent(new DeviceCreatedEventArgs(device)));
        _hubConnection.On<ProgressChangedArgs>(SignalRMessages.ProgressChangedEvent,
            progress => OnProgressChangedEvent(new ProgressChangedEventArgs(progress)));
    }

    public Task StartAsync()
    {
        return _hubConnection.StartAsync();
    }

    public void OnDeviceCreatedEvent(DeviceCreatedEventArgs e)
    {
        // The On methods are public, so other code can raise the same events as if a message had
        // arrived. With no subscriber the call does nothing.
        DeviceCreatedEvent?.Invoke(this, e);
    }

    public void OnProgressChangedEvent(ProgressChangedEventArgs e)
    {
        ProgressChangedEvent?.Invoke(this, e);
    }

    public void OnRuntimeTraceEvent(RuntimeTraceEventArgs e)
    {
        RuntimeTraceEvent?.Invoke(this, e);
    }

    public void OnRuntimeStatusEvent(RuntimeStatusEventArgs e)
    {
        RuntimeStatusEvent?.Invoke(this, e);
    }
}
