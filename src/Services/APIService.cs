/*
 * Turns HTTP calls into ApiResponse values. The three verb methods differ only in method and body,
 * and all of them go through SendAsync, which adds per-call headers, sends on the one shared
 * client, and maps status codes and expected exceptions to results. SetAccessToken changes a
 * default header on that shared client, so it applies to every later request from this instance.
 */
using NET.Common;
using NET.Common.Interfaces;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;

namespace NET.Services;

/// <summary>
/// Sends every request through one HttpClient; failures come back in the ApiResponse, never as
/// exceptions, since commands run as async void.
/// </summary>
public class APIService : IAPIService
{
    private readonly HttpClient _httpClient = new HttpClient();

    public Task<ApiResponse<T>> GetAsync<T>(Uri uri, Dictionary<string, string>? headers = null)
    {
        return SendAsync<T>(HttpMethod.Get, uri, null, headers);
    }

    public Task<ApiResponse<T>> PostAsync<T>(Uri uri, HttpContent? body = null, Dictionary<string, string>? headers = null)
    {
        return SendAsync<T>(HttpMethod.Post, uri, body, headers);
    }

    public Task<ApiResponse<T>> PutAsync<T>(Uri uri, object body, Dictionary<string, string>? headers = null)
    {
        // JsonContent.Create serializes with web defaults, so new { Name = "deck" } goes out as
        // {"name":"deck"} with an application/json content type.
        return SendAsync<T>(HttpMethod.Put, uri, JsonContent.Create(body), headers);
    }

    public void SetAccessToken(string accessToken)
    {
        // An empty token clears the header.
        _httpClient.DefaultRequestHeaders.Authorization = string.IsNullOrEmpty(accessToken)
            ? null
            : new AuthenticationHeaderValue("Bearer", accessToken);
    }

    /// <summary>
    /// Disposing the request also disposes its content, so any HttpContent passed in is spent after
    /// one call.
    /// </summary>
    private async Task<ApiResponse<T>> SendAsync<T>(HttpMethod method, Uri uri, HttpContent? body, Dictionary<string, string>? headers)
    {
        using HttpRequestMessage request = new HttpRequestMessage(method, uri) { Content = body };
        foreach (KeyValuePair<string, string> header in headers ?? new Dictionary<string, string>())
        {
            // Headers are added only to the request's own header set. One that belongs on content,
            // such as Content-Type, is refused and skipped without error.
            request.Headers.TryAddWithoutValidation(header.Key, header.Value);
        }
        try
        {
            using HttpResponseMessage response = await _httpClient.SendAsync(request).ConfigureAwait(false);
            // The body is read before the status check so that a failure can quote the server's
            // reply. For example, a 400 Bad Request with body "x" becomes "400 Bad Request: x".
            string content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                return new ApiResponse<T> { ErrorMessage = $"{(int)response.StatusCode} {response.ReasonPhrase}: {content}" };
            }
            // Web options match property names case-insensitively. A body of null yields success
            // with null Data.
            return new ApiResponse<T> { IsSuccess = true, Data = JsonSerializer.Deserialize<T>(content, JsonSerializerOptions.Web) };
        }
        catch (Exception ex) when (ex is HttpRequestException or TaskCanceledException or JsonException)
        {
            return new ApiResponse<T> { ErrorMessage = ex.Message };
        }
    }
}
