/*
 * Registered as a single instance, this factory passes its shared IFormattedSizeValueSourceFactory
 * into a new FormattedPositionSizeValueSource for each position. The caller owns each result and
 * must dispose it so that the position and inner-source handlers are detached.
 */
using Common.Domain.Trading.Positions;
using Common.Domain.ValueSources;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details
{
    [Export(InstanceKind.Single, "Chart", typeof(IFormattedPositionSizeValueSourceFactory))]
    public class FormattedPositionSizeValueSourceFactory : IFormattedPositionSizeValueSourceFactory
    {
        private readonly IFormattedSizeValueSourceFactory _formattedSizeValueSourceFactory;

        public FormattedPositionSizeValueSourceFactory(IFormattedSizeValueSourceFactory formattedSizeValueSourceFactory)
        {
            _formattedSizeValueSourceFactory = formattedSizeValueSourceFactory;
        }

        public IValueSourcePerDependency<string> Create(IPosition position)
        {
            return new FormattedPositionSizeValueSource(position, _formattedSizeValueSourceFactory);
        }
    }
}
