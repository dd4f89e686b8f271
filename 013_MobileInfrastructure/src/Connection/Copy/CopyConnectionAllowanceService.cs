/*
 * Makes the copy connection obey the same connection allowance as the rest of the app by
 * forwarding both the flag and its change event to the shared allowance service; it keeps no state
 * of its own.
 */
using System;
using Common.Infrastructure.Connection.Connections;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Connection.Copy
{
    /// <summary>
    /// The copy connection follows the platform's rule for all connections (network, app active).
    /// </summary>
    [Export(InstanceKind.Single, "Copy", typeof(ICopyConnectionAllowanceService))]
    public class CopyConnectionAllowanceService : ICopyConnectionAllowanceService
    {
        private readonly IConnectionAllowanceService _connectionAllowanceService;

        public CopyConnectionAllowanceService(IConnectionAllowanceService connectionAllowanceService)
        {
            _connectionAllowanceService = connectionAllowanceService;
        }

        public bool IsConnectionAllowed => _connectionAllowanceService.IsConnectionAllowed;

        /// <summary>
        /// Handlers are attached to the inner service's event itself, so removing one here removes
        /// it there, and this class never raises the event.
        /// </summary>
        public event Action AllowanceChanged
        {
            add { _connectionAllowanceService.AllowanceChanged += value; }
            remove { _connectionAllowanceService.AllowanceChanged -= value; }
        }
    }
}
