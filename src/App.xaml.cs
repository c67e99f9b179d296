/*
 * Starts the app by creating the SignalR event and dialog services, passing them to a new main
 * window view model, and showing the main window.
 */
using NET.Services;
using NET.ViewModels;
using System.Windows;

namespace NET;

public partial class App : Application
{
    protected override void OnStartup(StartupEventArgs e)
    {
        base.OnStartup(e);
        SignalREventService signalREventService = new SignalREventService();
        DialogService dialogService = new DialogService();
        new MainWindowView(new(signalREventService, dialogService)).Show();
    }
}
