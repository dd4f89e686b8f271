/*
 * Details label for a position on the chart. It shows trade side, a pips caption and a selection
 * flag, plus thread-safe formatted size and prefixed profit strings.
 */
using Common.Domain;
using Mobile.ViewModels.ValueSources.Threading;
using System.ComponentModel;
using System;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details
{
	public interface IPositionDetailsViewModel : IDisposable, INotifyPropertyChanged
	{
		TradeSide TradeSide { get; }
		string PipsWithTitle { get; }
		IThreadSafeValueSourceViewModel<string> FormattedSizeViewModel { get; }
		IThreadSafeValueSourceViewModel<string> ProfitFormattedWithPrefixViewModel { get; }
		bool IsSelected { get; }
	}
}
