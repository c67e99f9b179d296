/*
 * Event data for a progress report: null is rejected, and the stored ProgressChangedArgs is a new
 * object built from the argument's five fields, not the argument itself.
 */
using System;
using NET.Models;

namespace NET.Common.Events
{
    public class ProgressChangedEventArgs : EventArgs
    {
        public ProgressChangedArgs Progress { get; }

        public ProgressChangedEventArgs(ProgressChangedArgs progress)
        {
            if (progress == null)
            {
                throw new ArgumentNullException(nameof(progress));
            }

            Progress = new ProgressChangedArgs(progress.MethodName, 
                progress.Message, 
                progress.ProgressPercentage, 
                progress.ElapsedSeconds, 
                progress.RemainingSeconds);
        }
    }
}
