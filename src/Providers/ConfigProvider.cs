/*
 * Builds a configuration on every construction and copies five top-level string settings into
 * read-only properties, so each caller that creates one rereads the file. A missing
 * appsettings.json makes the constructor throw.
 */
using Microsoft.Extensions.Configuration;
using System;

namespace NET.Providers;

/// <summary>
/// Reads the program's settings from appsettings.json beside the program.
/// </summary>
public class ConfigProvider
{
    public string VenusIDPURL { get; }
    public string GrantType { get; }
    public string ClientId { get; }
    public string ClientSecret { get; }
    public string SignalRHubURL { get; }

    public ConfigProvider()
    {
        IConfigurationRoot configuration = new ConfigurationBuilder()
            .SetBasePath(AppContext.BaseDirectory)
            .AddJsonFile("appsettings.json")
            .Build();
        // Each key is the property's own name through nameof, so renaming a property changes the
        // setting that is read. An absent key becomes an empty string, never null.
        VenusIDPURL = configuration[nameof(VenusIDPURL)] ?? string.Empty;
        GrantType = configuration[nameof(GrantType)] ?? string.Empty;
        ClientId = configuration[nameof(ClientId)] ?? string.Empty;
        ClientSecret = configuration[nameof(ClientSecret)] ?? string.Empty;
        SignalRHubURL = configuration[nameof(SignalRHubURL)] ?? string.Empty;
    }
}
