/*
 * Chart trade with its stop loss and take profit protection view models, its domain object with
 * id, and touch handling in which TouchDown receives the TradeTap part that was hit.
 */
using Mobile.ViewModels.Base;
using Common.Domain;
using System;

namespace Mobile.ViewModels.Chart.Trades
{
	public interface IChartTradeViewModel : IBoundsViewModel, IDisposable
	{
		IChartProtectionViewModel StopLoss { get; }
		IChartProtectionViewModel TakeProfit { get; }

		IDomainObjectWithId TradeDomainObjectWithId { get; }

		void TouchUp();
		void Scroll(double yPrice);
		void TouchDown(TradeTap tradeTap);
		void HandleLongTap();
		void CancelScroll();
	}
}
