/*
 * Records one tracked object through a weak reference, so tracking does not keep the object alive.
 * It also stores the object's type and, when CaptureStackTraces is on at construction, the current
 * stack trace.
 */
using System;

namespace Common.Domain.MemoryProfiling
{
    public class MemoryTrackingObjectInfo
    {
        public MemoryTrackingObjectInfo(object target)
        {
            StackTrace = string.Empty;
            Reference = new WeakReference(target);
            // Throws on a null target, because GetType is called on it.
            TargetType = target.GetType();
            if (MemoryMonitorService.CaptureStackTraces)
            {
                StackTrace = Environment.StackTrace;
            }
        }

        public WeakReference Reference { get; }
        public string StackTrace { get; }
        public bool IsAlive => Reference.IsAlive;
        public Type TargetType { get; }

        /// <summary>
        /// Returns the text from the first "at" after the first occurrence of the monitor's file
        /// name, so "x MemoryMonitorService.cs y at Z" becomes "at Z". If either marker is missing,
        /// the input comes back unchanged.
        /// </summary>
        public static string StripOwnStackTrace(string sourceStackTrace)
        {
            const string bottomFilePath = "MemoryMonitorService.cs";

            var startIndex = sourceStackTrace.IndexOf(bottomFilePath);
            if (startIndex < 0)
            {
                return sourceStackTrace;
            }

            var firstAtIndex = sourceStackTrace.IndexOf("at", startIndex);
            if (firstAtIndex < 0)
            {
                return sourceStackTrace;
            }

            return sourceStackTrace.Substring(firstAtIndex);
        }
    }
}
