/*
 * Wraps the executor event that the hub reports as runtime status.
 */
namespace NET.Models
{
    public class RuntimeStatusArgs
    {
        public ExecutorEvent ExecutorEvent { get; set; }
    }
}
