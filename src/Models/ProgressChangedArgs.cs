/*
 * Holds an immutable snapshot of a running method's progress as received from the hub. Payload
 * fields map to constructor parameters by name, and the view model replaces the whole snapshot on
 * each update rather than changing fields.
 */
namespace NET.Models
{
    public class ProgressChangedArgs
    {
        public string MethodName { get; }
        public string Message { get; }
        public double ProgressPercentage { get; }
        public double ElapsedSeconds { get; }
        public double RemainingSeconds { get; }

        public ProgressChangedArgs(string methodName, string message, double progressPercentage, double elapsedSeconds, double remainingSeconds)
        {
            MethodName = methodName;
            Message = message;
            ProgressPercentage = progressPercentage;
            ElapsedSeconds = elapsedSeconds;
            RemainingSeconds = remainingSeconds;
        }
    }
}
