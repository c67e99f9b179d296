/*
 * Scheduling modes; None is listed first and is the default value.
 */
namespace NET.Models
{
    public enum SchedulingMode
    {
        None,
        ActivityScheduling,
        ActionScheduling
    }
}
