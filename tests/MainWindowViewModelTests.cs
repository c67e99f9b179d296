/*
 * Checks end to end that each event posted to the test server's events routes reaches the matching
 * MainWindowViewModel property through a real SignalREventService connection.
 */
using NET.Models;
using NET.Services;
using NET.ViewModels;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Xunit;
using static NET.Tests.StandInServerFixture;

namespace NET.Tests;

[Collection("StandIn")]
public class MainWindowViewModelTests
{
    [Fact]
    public async Task PostedEventsReachTheirProperties()
    {
        RecordingDialogService dialogService = new RecordingDialogService();
        MainWindowViewModel viewModel = new MainWindowViewModel(new SignalREventService(), dialogService);
        // The empty dialog log afterwards confirms that the hub connection started, since a failed
        // start records an error message.
        await viewModel.InitializeAsync();
        Assert.Empty(dialogService.Messages);

        using HttpClient client = new HttpClient { BaseAddress = BaseUri };
        await client.PostAsJsonAsync("events/NewRuntimeTrace", "Method started");
        // The status is posted as the enum's integer value and is expected back as
        // ExecutorEvent.Running.
        await client.PostAsJsonAsync("events/NewRuntimeStatus", new { executorEvent = (int)ExecutorEvent.Running });
        await client.PostAsJsonAsync("events/OnDeviceCreated", new
        {
            deviceId = "7", deviceName = "pipettor", deviceDisplayName = "Pipettor 1", hasDeckLayout = true, simulation = true
        });
        await client.PostAsJsonAsync("events/OnProgressChanged", new
        {
            methodName = "Dilution", message = "Step 2", progressPercentage = 40.5, elapsedSeconds = 12, remainingSeconds = 18
        });
        // Only the last posted event is awaited, so the test relies on the four messages arriving
        // in the order they were posted.
        await Eventually(() => viewModel.Progress is not null);

        Assert.Equal("Method started", viewModel.RuntimeTrace);
        Assert.Equal(ExecutorEvent.Running, viewModel.RuntimeStatus?.ExecutorEvent);
        Assert.Equal("Pipettor 1", viewModel.Device?.DeviceDisplayName);
        Assert.Equal("Dilution", viewModel.Progress?.MethodName);
        Assert.Equal(40.5, viewModel.Progress?.ProgressPercentage);
    }
}
