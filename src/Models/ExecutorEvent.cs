/*
 * States an executor can report; Undefined is listed first, so it is the enum's default value.
 */
namespace NET.Models
{
    public enum ExecutorEvent
    {
        Undefined,
        Initialized,
        InitializeFailed,
        Terminated,
        Aborted,
        Paused,
        Running,
        Unloaded,
        Starting,
        Processed
    }
}
