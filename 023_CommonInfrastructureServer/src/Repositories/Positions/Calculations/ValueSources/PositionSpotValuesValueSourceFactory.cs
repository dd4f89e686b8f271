/*
 * Creates a PositionCalculatedValuesValueSource for a position, passing on the pip calculation
 * service it holds. Each call returns a new source, which starts listening to the position and its
 * symbol right away.
 */
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading.Positions;

namespace Common.Infrastructure.Server.Repositories.Positions.Calculations.ValueSources
{
    public class PositionSpotValuesValueSourceFactory : IPositionSpotValuesValueSourceFactory
    {
        private readonly IPipsCalculationService _pipsCalculationService;

        public PositionSpotValuesValueSourceFactory(IPipsCalculationService pipsCalculationService)
        {
            _pipsCalculationService = pipsCalculationService;
        }

        public IPositionCalculatedValuesValueSource Create(IPosition position)
        {
            return new PositionCalculatedValuesValueSource(
                position, 
                _pipsCalculationService);
        }
    }
}
