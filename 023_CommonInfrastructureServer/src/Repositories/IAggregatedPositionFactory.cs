/*
 * Creates an aggregated position for one symbol and trade side from an array of positions.
 */
using Common.Domain;
using Common.Domain.Symbols;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Positions.Aggregation;

namespace Common.Infrastructure.Server.Repositories
{
	public interface IAggregatedPositionFactory
	{
		IAggregatedPosition Create(ISymbol symbolModel, TradeSide tradeSide, IPosition[] positions);
	}
}
