/*
 * Decides whether automatic trading account creation is offered, using only the injected Elronex
 * build configuration. The result is recomputed on every IsAvailable call, so it always follows
 * the configuration's current IsElronexBroker value.
 */
using Core.Container.Attributes;
using Common.Infrastructure.Connection.CreateAccount;
using Common.Domain.Application.Configuration.Elronex;

namespace Mobile.Infrastructure.Connection.CreateAccount
{
    [Export(InstanceKind.Single, typeof(IAutoCreateTradingAccountAvailableService))]
    public class AutoCreateTradingAccountAvailableService : IAutoCreateTradingAccountAvailableService
    {
        private readonly IElronexBuildConfiguration _elronexBuildConfiguration;

        public AutoCreateTradingAccountAvailableService(IElronexBuildConfiguration elronexBuildConfiguration) => _elronexBuildConfiguration = elronexBuildConfiguration;
        /// <summary>
        /// Automatic trading account creation is offered in every build except the Elronex broker
        /// build.
        /// </summary>
        public bool IsAvailable() => !_elronexBuildConfiguration.IsElronexBroker;
    }
}
