/*
 * Logs a named action against a report threshold and a maximum waiting time; it is disposable.
 */
using System;
using JetBrains.Annotations;

namespace Mobile.Droid.ViewModels.Instrumentation
{
    public interface ILongOperationLogger : IDisposable
    {
        void Log([NotNull] string operationName, [NotNull] Action action, TimeSpan thresholdForReport, TimeSpan maxWaitingTime);
    }
}
