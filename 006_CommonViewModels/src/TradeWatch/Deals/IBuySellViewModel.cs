/*
 * Exposes buy and sell volumes and the matching symbol names for one deal, with change
 * notification.
 */
using JetBrains.Annotations;
using System.ComponentModel;

namespace Common.ViewModels.TradeWatch.Deals
{
	public interface IBuySellViewModel : INotifyPropertyChanged
	{
		[CanBeNull]
		decimal BuyVolume { get; }

		[CanBeNull]
		decimal SellVolume { get; }

		[CanBeNull]
		string BuySymbol { get; }

		[CanBeNull]
		string SellSymbol { get; }
	}
}
