/*
 * Returns a symbol's trading sessions as data for small-domain messages.
 */
using Common.Domain.Symbols;
using Mobile.CrossDomain.Messages.ToSmallDomain.Symbol;

namespace Mobile.AlgoModel.Controllers
{
	public interface IBigMarketHoursService
	{
		TradingSessionData GetTradingSessions(ISymbol symbol);
	}
}
