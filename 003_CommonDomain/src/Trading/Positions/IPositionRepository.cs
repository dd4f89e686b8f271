/*
 * Repository of open positions. It reports receipt of the full list, openings, general closes,
 * updates and preview additions, and stop-loss and take-profit closes with a quote. It also offers
 * lookup by id and the position's opening order id.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Events.Simple;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Trading.Positions
{
    public interface IPositionRepository : IFrontendRepository<IPosition>
    {
        IRepositoryItems<IPosition> Positions { get; }
        ISimpleEvent<PositionUpdatedArgs> PositionUpdatedEvent { get; }
        event Action PositionsListReceived;
        event Action<IPosition> PositionOpened;
        /// <summary>
        /// Stop-loss and take-profit closes pass a Quote alongside the position; the general close
        /// uses PositionClosedArgs instead.
        /// </summary>
        event Action<IPosition, Quote> PositionClosedByStopLoss;
        event Action<IPosition, Quote> PositionClosedByTakeProfit;
        event Action<PositionClosedArgs> PositionClosed;
        event Action<IReadOnlyCollection<IPosition>> PreviewPositionsAdded;
        long? GetOpenOrderId(IPosition position);
        IPosition GetPositionById(long id);
    }
}
