/*
 * Ties the ready state of the inherited strategy provider loader to the copy requests availability
 * status. The constructor subscribes to status changes and also computes the state once, so
 * IsReady is set before any change arrives. Dispose removes that subscription and then lets the
 * base cancel pending loads. All loading is inherited from StrategyProviderLoader.
 */
using Common.Domain;
using Common.Domain.Async.AsyncTimer;
using Common.Domain.Connection.Tasks;
using Common.Domain.Extensions;
using Common.Domain.Parameters;
using Common.Domain.Time;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.Statuses;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Filter;
using Mobile.Infrastructure.Extensions;
using Mobile.Infrastructure.Translators;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
    /// <summary>
    /// Registered as a single shared instance, so every consumer of the interface observes the same
    /// IsReady.
    /// </summary>
    [Export(InstanceKind.Single, "Copy", typeof(IFilteredStrategyProviderLoader))]
    public class FilteredStrategyProviderLoader : StrategyProviderLoader, IFilteredStrategyProviderLoader
    {
        private readonly ICopyAvailableRequestsStatusReader _availableRequestsStatusReader;

        public FilteredStrategyProviderLoader(
            ICopyCommunicator copyCommunicator,
            IStrategyProviderTranslator strategyProviderTranslator,
            ITimeService timeService,
            IServerParametersService serverParametersService,
            IStrategyProvidersSearchTypeToProtoTypeConverter strategyProvidersSearchTypeToProtoTypeConverter,
            ICopyAvailableRequestsStatusReader availableRequestsStatusReader)
            : base(copyCommunicator, strategyProviderTranslator, timeService, serverParametersService, strategyProvidersSearchTypeToProtoTypeConverter)
        {
            _availableRequestsStatusReader = availableRequestsStatusReader;
            // The subscription keeps IsReady following every later status change.
            _availableRequestsStatusReader.StatusChanged += UpdateIsReady;
            // Without this call IsReady would keep its base value until the first StatusChanged
            // event.
            UpdateIsReady();
        }

        private void UpdateIsReady()
        {
            // Any status other than RequestsDisabled counts as ready.
            IsReady = _availableRequestsStatusReader.Status != AvailableStatus.RequestsDisabled;
        }

        public override void Dispose()
        {
            // Unsubscribe first, so a status change during or after disposal no longer sets
            // IsReady on this loader.
            _availableRequestsStatusReader.StatusChanged -= UpdateIsReady;
            base.Dispose();
        }
    }
}
