/*
 * Subscribes to the process-wide AppDomain unhandled-exception event on construction and re-raises
 * each one as an Exception through its own event. Dispose unsubscribes.
 */
using System;
using Core.Framework.Extension.Extensions;

namespace Mobile.Infrastructure.Instrumentation
{
    public class CurrentDomainUnhandledExceptionService : ICurrentDomainUnhandledExceptionService, IDisposable
    {
        public CurrentDomainUnhandledExceptionService()
        {
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
        }

        public event Action<Exception> UnhandledException;

        private void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs unhandledExceptionEventArgs)
        {
            // ExceptionObject is typed as object, so a thrown value that is not an Exception
            // reaches subscribers as null.
            UnhandledException.Raise(unhandledExceptionEventArgs.ExceptionObject as Exception);
        }

        public void Dispose()
        {
            AppDomain.CurrentDomain.UnhandledException -= CurrentDomainOnUnhandledException;
        }
    }
}
