/*
 * Reports the favorite-strategy loader as ready only while the copy request status reader says
 * AllRequestsAllowed. The constructor passes its other dependencies to StrategyProviderLoader,
 * subscribes to StatusChanged and then computes IsReady once, so the flag is correct even if no
 * change event ever fires. Dispose removes the handler before the base cleanup, so a disposed
 * loader stops reacting to status changes.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Parameters;
using Common.Domain.Time;
using Core.Container.Attributes;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Infrastructure.Translators;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
    [Export(InstanceKind.Single, "Copy", typeof(IFavoriteStrategyProviderLoader))]
    public class FavoriteStrategyProviderLoader : StrategyProviderLoader, IFavoriteStrategyProviderLoader
    {
        private readonly ICopyAvailableRequestsStatusReader _availableRequestsStatusReader;

        public FavoriteStrategyProviderLoader(
            ICopyCommunicator copyCommunicator,
            IStrategyProviderTranslator strategyProviderTranslator,
            ITimeService timeService,
            IServerParametersService serverParametersService,
            IStrategyProvidersSearchTypeToProtoTypeConverter strategyProvidersSearchTypeToProtoTypeConverter,
            ICopyAvailableRequestsStatusReader availableRequestsStatusReader) : base(
            copyCommunicator,
            strategyProviderTranslator,
            timeService,
            serverParametersService,
            strategyProvidersSearchTypeToProtoTypeConverter)
        {
            this._availableRequestsStatusReader = availableRequestsStatusReader;

            // Subscribing before the first evaluation means a change raised in between is not
            // missed.
            this._availableRequestsStatusReader.StatusChanged += this.UpdateIsReady;
            this.UpdateIsReady();
        }

        private void UpdateIsReady()
        {
            // Any other status value makes IsReady false.
            IsReady = _availableRequestsStatusReader.Status == AvailableStatus.AllRequestsAllowed;
        }

        public override void Dispose()
        {
            _availableRequestsStatusReader.StatusChanged -= this.UpdateIsReady;
            base.Dispose();
        }
    }
}
