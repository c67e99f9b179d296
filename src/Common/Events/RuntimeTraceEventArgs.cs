/*
 * Event data holding one runtime trace message, stored as given, null included.
 */
using NET.Models;
using System;

namespace NET.Common.Events
{
    public class RuntimeTraceEventArgs : EventArgs
    {
        public string Message { get; }

        public RuntimeTraceEventArgs(string message)
        {
            Message = message;
        }
    }
}
