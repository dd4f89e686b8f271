/*
 * Builds the Ichimoku cloud view model from the two Senkou Span lines as two half views with
 * swapped roles. The A half treats span A as its top line and span B as its low line, and the B
 * half does the reverse. Both halves subscribe to the same two series, so a single change raises
 * AllValueChanged on both halves.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku
{
    public class IchimokuCloudsViewModel : IIchimokuCloudsViewModel
    {
        public IchimokuCloudsViewModel(
            string indicatorInstanceId,
            IIndicatorLineViewModel senkouSpanALine,
            IIndicatorLineViewModel senkouSpanBLine,
            IIchimokuCloudsHalfViewModelFactory ichimokuCloudsHalfViewModelFactory)
        {
            IndicatorInstanceId = indicatorInstanceId;
            SenkouSpanAClouds = ichimokuCloudsHalfViewModelFactory.Create(senkouSpanALine, senkouSpanBLine);
            SenkouSpanBClouds = ichimokuCloudsHalfViewModelFactory.Create(senkouSpanBLine, senkouSpanALine);
        }

        public IIchimokuCloudsHalfViewModel SenkouSpanAClouds { get; }
        public IIchimokuCloudsHalfViewModel SenkouSpanBClouds { get; }
        /// <summary>
        /// Identifier of the indicator instance, passed through unchanged.
        /// </summary>
        public string IndicatorInstanceId { get; }

        public void Dispose()
        {
            // Each half detaches only its own handlers from the shared series, so both halves must
            // be disposed.
            SenkouSpanAClouds.Dispose();
            SenkouSpanBClouds.Dispose();
        }
    }

    [Export(InstanceKind.PerDependency, "Chart", typeof(IIchimokuCloudsViewModelFactory))]
    public class IchimokuCloudsViewModelFactory
        : IIchimokuCloudsViewModelFactory
    {
        private readonly IIchimokuCloudsHalfViewModelFactory _ichimokuCloudsHalfViewModelFactory;

        public IchimokuCloudsViewModelFactory(
            IIchimokuCloudsHalfViewModelFactory ichimokuCloudsHalfViewModelFactory)
        {
            _ichimokuCloudsHalfViewModelFactory = ichimokuCloudsHalfViewModelFactory;
        }

        public IIchimokuCloudsViewModel Create(
            string id,
            IIndicatorLineViewModel senkouSpanALine,
            IIndicatorLineViewModel senkouSpanBLine)
        {
            return new IchimokuCloudsViewModel(id, senkouSpanALine, senkouSpanBLine, _ichimokuCloudsHalfViewModelFactory);
        }
    }
}
