using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace NET.Tests;

/// <summary>
/// Starts the stand-in server of stubs/ with a user of its own, and stops it after the tests.
/// </summary>
public sealed class StandInServerFixture : IAsyncLifetime
{
    public const string User = "tester";
    public const string Password = "tester-password";
    public static readonly Uri BaseUri = new Uri("http://localhost:5080/");
    private Process? _process;

    public async Task InitializeAsync()
    {
        string directory = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(directory, "stubs")))
        {
            directory = Path.GetDirectoryName(directory)!;
        }
        _process = Process.Start(new ProcessStartInfo("dotnet", $"run -- --Users:{User}={Password}")
        {
            WorkingDirectory = Path.Combine(directory, "stubs", "StandInServer")
        });
        using HttpClient client = new HttpClient();
        for (int attempt = 0; attempt < 200; attempt++)
        {
            try
            {
                await client.GetAsync(BaseUri);
                return;
            }
            catch (HttpRequestException)
            {
                await Task.Delay(300);
            }
        }
        throw new InvalidOperationException("The stand-in server did not answer.");
    }

    public Task DisposeAsync()
    {
        _process?.Kill(entireProcessTree: true);
        return Task.CompletedTask;
    }

    // Polls, since commands run as async void and events arrive on other threads.
    public static async Task Eventually(Func<bool> condition)
    {
        for (int attempt = 0; attempt < 100 && !condition(); attempt++)
        {
            await Task.Delay(100);
        }
    }
}

// The tests share the stand-in's port and the recorder's, so they run one at a time.
[CollectionDefinition("StandIn")]
public class StandInCollection : ICollectionFixture<StandInServerFixture>
{
}
