/*
 * Loads a strategy provider's time-weighted ROI series for a chosen period and compounds it into
 * cumulative ROI points. The request service is also handed to the ReadyStatusWrapper base.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Domain.Copy.StrategyProviders.Roi
{
    [Export(InstanceKind.Single, typeof(IStrategyProviderRoiService))]
    public class StrategyProviderRoiService : ReadyStatusWrapper, IStrategyProviderRoiService
    {
        private readonly IStrategyProviderTimeWeightedRoiRequestService _providerTimeWeightedRoiRequestService;
        private readonly IRoiCalculator _roiCalculator;

        public StrategyProviderRoiService(IStrategyProviderTimeWeightedRoiRequestService providerTimeWeightedRoiRequestService, IRoiCalculator roiCalculator) : base(providerTimeWeightedRoiRequestService)
        {
            _providerTimeWeightedRoiRequestService = providerTimeWeightedRoiRequestService;
            _roiCalculator = roiCalculator;
        }

        /// <summary>
        /// Must be called on the main thread; it waits for the request service to be ready before
        /// loading, and the token is passed to both the wait and the load. A null load result is
        /// returned as null, which is separate from an empty series, and an empty series yields an
        /// empty ROI list.
        /// </summary>
        public async Task<IReadOnlyList<Copy.Roi.Roi>?> GetRoiAsync(IStrategyProvider strategyProvider, StrategyRoiPeriod strategyRoiPeriod, CancellationToken cancellationToken)
        {
            ThreadAssert.IsMain();

            await _providerTimeWeightedRoiRequestService.ReadyAsync(cancellationToken);
            var rois = await _providerTimeWeightedRoiRequestService.LoadRoiAsync(strategyProvider, strategyRoiPeriod, cancellationToken);

            if (rois == null)
                return null;

            return _roiCalculator.CalculateRoi(rois);
        }
    }
}
