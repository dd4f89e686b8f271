/*
 * Wraps a blotter item of an unrecognized kind: it passes the item, time value source factory and
 * analytics service to the base class and exposes only the item's raw protocol event type number.
 */
using Common.Domain.Analytic;
using Mobile.Domain.Blotter.Events;
using Mobile.ViewModels.Blotter.ValueSources;

namespace Mobile.ViewModels.Blotter.Items.Unknown
{
    public class UnknownBlotterItemViewModel: BlotterItemViewModelBase, IUnknownBlotterItemViewModel
    {
        public UnknownBlotterItemViewModel(IUnknownBlotterItem item, IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory, IAnalyticService analyticService) : base(item, blotterTimeValueSourceFactory, analyticService)
        {
            ProtocolEventType = item.ProtocolEventType;
        }

        public long ProtocolEventType { get; }
    }
}
