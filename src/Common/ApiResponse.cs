/*
 * Carries one request's outcome: the parsed data on success, otherwise an error message.
 */
namespace NET.Common
{
    public class ApiResponse<T>
    {
        public T? Data { get; set; }
        public bool IsSuccess { get; set; }
        public string? ErrorMessage { get; set; }
    }
}
