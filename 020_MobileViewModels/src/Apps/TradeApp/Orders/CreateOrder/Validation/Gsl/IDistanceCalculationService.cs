/*
 * Contract that converts a distance of a given symbol distance type into pips, relative to a base
 * price quote.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl
{
	public interface IDistanceCalculationService
	{
		decimal CalculationDistanceInPips(SymbolDistanceType distanceType, decimal distance, Quote basePrice);
	}
}
