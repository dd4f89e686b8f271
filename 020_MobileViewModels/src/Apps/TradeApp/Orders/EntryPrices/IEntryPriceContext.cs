/*
 * Pairs a settable entry price with a ValueChanged event that listeners subscribe to.
 */
using System;
using Common.Domain;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices
{
	public interface IEntryPriceContext
	{
		event Action ValueChanged;

		EntryPrice Value { get; set; }
	}
}
