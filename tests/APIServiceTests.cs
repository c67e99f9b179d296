/*
 * Exercises APIService against a local recording server. One test checks that PutAsync sends the
 * method, a custom header and a camelCase JSON body, and that it parses the reply. The other
 * checks that a connection failure comes back as an unsuccessful response instead of an exception.
 */
using NET.Common;
using NET.Models;
using NET.Services;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace NET.Tests;

/// <summary>
/// Shares one xUnit collection with the other test classes, so they run one after another rather
/// than in parallel.
/// </summary>
[Collection("StandIn")]
public class APIServiceTests
{
    private readonly APIService _apiService = new APIService();

    [Fact]
    public async Task PutSendsTheHeadersAndTheBodyAsJsonAndReadsTheReply()
    {
        using RecordingServer server = new RecordingServer();
        // The reply is arranged before sending. Awaiting the returned task afterwards yields the
        // request and body as the server received them.
        Task<(HttpListenerRequest Request, string Body)> received = server.AnswerAsync(200, "{\"access_token\":\"abc\"}");

        ApiResponse<TokenResponse> response = await _apiService.PutAsync<TokenResponse>(
            server.Uri, new { Name = "deck" }, new Dictionary<string, string> { ["X-Run"] = "7" });

        (HttpListenerRequest request, string body) = await received;
        Assert.Equal("PUT", request.HttpMethod);
        Assert.Equal("7", request.Headers["X-Run"]);
        Assert.StartsWith("application/json", request.ContentType);
        Assert.Equal("deck", JsonDocument.Parse(body).RootElement.GetProperty("name").GetString());
        Assert.True(response.IsSuccess);
        Assert.Equal("abc", response.Data?.AccessToken);
    }

    [Fact]
    public async Task UnreachableServerGivesAFailureInsteadOfThrowing()
    {
        // Expects nothing to listen on this local port, so the request fails and the
        // HttpRequestException becomes an unsuccessful response.
        ApiResponse<TokenResponse> response = await _apiService.GetAsync<TokenResponse>(new Uri("http://localhost:5081/"));

        Assert.False(response.IsSuccess);
        Assert.Null(response.Data);
        Assert.False(string.IsNullOrEmpty(response.ErrorMessage));
    }
}
