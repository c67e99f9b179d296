/*
 * Mirrors the latest hub messages into bindable properties. The constructor wires each service
 * event to a setter, and InitializeAsync then opens the connection, turning a failure into an
 * error dialog. Each event replaces the previous value outright. Every setter raises
 * PropertyChanged even when the value is unchanged, so a repeated message still refreshes
 * bindings.
 */
using NET.Common.Interfaces;
using NET.Models;
using NET.Providers;
using NET.Services;
using System;
using System.Threading.Tasks;

namespace NET.ViewModels;

/// <summary>
/// Keeps what each runtime event last carried and holds the login window's view model.
/// </summary>
public class MainWindowViewModel : BaseViewModel
{
    private string? _runtimeTrace;
    private RuntimeStatusArgs? _runtimeStatus;
    private ProgressChangedArgs? _progress;
    private Device? _device;
    private readonly ISignalREventService _signalREventService;
    private readonly IDialogService _dialogService;

    public string? RuntimeTrace
    {
        get => _runtimeTrace;
        set
        {
            _runtimeTrace = value;
            OnPropertyChanged(nameof(RuntimeTrace));
        }
    }

    public RuntimeStatusArgs? RuntimeStatus
    {
        get => _runtimeStatus;
        set
        {
            _runtimeStatus = value;
            OnPropertyChanged(nameof(RuntimeStatus));
        }
    }

    public ProgressChangedArgs? Progress
    {
        get => _progress;
        set
        {
            _progress = value;
            OnPropertyChanged(nameof(Progress));
        }
    }

    public Device? Device
    {
        get => _device;
        set
        {
            _device = value;
            OnPropertyChanged(nameof(Device));
        }
    }

    public LoginWindowViewModel LoginWindowViewModel { get; }

    public MainWindowViewModel(ISignalREventService signalREventService, IDialogService dialogService)
    {
        _signalREventService = signalREventService;
        _dialogService = dialogService;
        // The login view model gets its own APIService and settings, so its access token lives on
        // a client this class never touches.
        LoginWindowViewModel = new LoginWindowViewModel(new APIService(), dialogService, new ConfigProvider());
        // Subscribing here, before InitializeAsync starts the connection, ensures that messages
        // from the very first moment reach the properties.
        _signalREventService.RuntimeTraceEvent += (sender, e) => RuntimeTrace = e.Message;
        _signalREventService.RuntimeStatusEvent += (sender, e) => RuntimeStatus = e.RuntimeStatus;
        _signalREventService.ProgressChangedEvent += (sender, e) => Progress = e.Progress;
        _signalREventService.DeviceCreatedEvent += (sender, e) => Device = e.Device;
    }

    /// <summary>
    /// Call this once after construction. Without it no events arrive and every mirrored property
    /// stays null.
    /// </summary>
    public async Task InitializeAsync()
    {
        try
        {
            await _signalREventService.StartAsync().ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            // The window stays usable without the runtime server.
            _dialogService.DisplayErrorMessage(ex.Message);
        }
    }
}
