/*
 * Contract for asynchronous HTTP GET, POST and PUT calls that wrap results in ApiResponse<T>, with
 * optional per-call headers and an access token set separately.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace NET.Common.Interfaces
{
    public interface IAPIService
    {
        Task<ApiResponse<T>> GetAsync<T>(
            Uri uri,
            Dictionary<string, string>? headers = null);

        Task<ApiResponse<T>> PostAsync<T>(
            Uri uri,
            HttpContent? body = null,
            Dictionary<string, string>? headers = null);

        /// <summary>
        /// Unlike PostAsync, the body here is a required plain object rather than optional
        /// HttpContent.
        /// </summary>
        Task<ApiResponse<T>> PutAsync<T>(
            Uri uri, object body, 
            Dictionary<string, string>? headers = null
            );

        void SetAccessToken(string accessToken);
    }
}
