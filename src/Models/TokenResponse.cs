/*
 * Reads the access_token field of a token reply into AccessToken.
 */
using System.Text.Json.Serialization;

namespace NET.Models
{
    public class TokenResponse
    {
        [JsonPropertyName("access_token")]
        public string AccessToken { get; set; } = string.Empty;
    }
}
