/*
 * Hub message names kept in one place; each field is named after the matching ISignalREventService
 * event.
 */
namespace NET.Common
{
    public static class SignalRMessages
    {
        public static readonly string RuntimeTraceEvent = "NewRuntimeTrace";
        public static readonly string RuntimeStatusEvent = "NewRuntimeStatus";
        public static readonly string DeviceCreatedEvent = "OnDeviceCreated";
        public static readonly string ProgressChangedEvent = "OnProgressChanged";
    }
}
