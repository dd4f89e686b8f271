/*
 * Holds two exported implementations of the connection diagnostic event sink. The real one logs
 * each event and forwards it to Raised subscribers. The fake one discards every event and never
 * raises Raised.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.Connection.Diagnostic
{
    [Export(InstanceKind.Single, typeof(IConnectionDiagnosticEvents))]
    public class ConnectionDiagnosticEvents : IConnectionDiagnosticEvents
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ConnectionDiagnosticEvents));

        public void Raise(DiagnosticEvent @event)
        {
            // Must be called on the main thread, so Raised subscribers also run there.
            ThreadAssert.IsMain();

            _logger.Info(@event.ToString());

            Raised.Raise(@event);
        }

        public event Action<DiagnosticEvent> Raised;
    }

    [Export(InstanceKind.Single, typeof(IConnectionDiagnosticFakeEvents))]
    public class ConnectionDiagnosticFakeEvents : IConnectionDiagnosticFakeEvents, IConnectionDiagnosticEvents
    {
        /// <summary>
        /// Drops the event with no logging or notification.
        /// </summary>
        public void Raise(DiagnosticEvent @event)
        {
            // empty code
        }

        public event Action<DiagnosticEvent> Raised;
    }
}
