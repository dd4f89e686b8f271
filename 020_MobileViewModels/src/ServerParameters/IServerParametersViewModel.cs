/*
 * Backs a full-screen, navigable screen for overriding the cServer and Cid connection settings,
 * each group with its own use-custom flag, plus a reset command.
 */
using JetBrains.Annotations;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.ServerParameters
{
    public interface IServerParametersViewModel : IFullScreenViewModel, INavigatableViewModel
    {
        // cServer tab
        bool UseCustomCServerSettings { get; set; }
        
        /// <summary>
        /// The addresses, ports and SSO URL are annotated as possibly null, so consumers must
        /// handle unset values; the ports are nullable ints for the same reason.
        /// </summary>
        [CanBeNull]
        string CServerAddress { get; set; }

        [CanBeNull]
        int? CServerPort { get; set; }

        string ProductId { get; set; }

        string PlantId { get; set; }

        string ImmutableSimplifiedBrokerName { get; set; }

        // Cid tab

        bool UseCustomCidSettings { get; set; }
        
        [CanBeNull]
        string CidProxyAddress { get; set; }

        [CanBeNull]
        int? CidPort { get; set; }

        [CanBeNull]
        string SSOUrl { get; set; }

        IMobileCommand ResetCommand { get; }
    }
}
