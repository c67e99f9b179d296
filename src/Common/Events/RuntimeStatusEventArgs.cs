/*
 * Event data wrapping a runtime status; null is accepted, and the property can still be reassigned
 * afterwards.
 */
using NET.Models;
using System;

namespace NET.Common.Events
{
    public class RuntimeStatusEventArgs : EventArgs
    {
        public RuntimeStatusArgs RuntimeStatus { get; set; }

        public RuntimeStatusEventArgs(RuntimeStatusArgs runtimeStatus)
        {
            RuntimeStatus = runtimeStatus;
        }
    }
}
