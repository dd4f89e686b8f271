/*
 * Contract for one economic event's display data: the underlying event info, preformatted strings
 * for time, currency, country, name and HTML description, the actual, consensus and previous
 * results, and an integer volatility.
 */
using System;
using System.ComponentModel;
using Common.Domain.EconomicCalendar;

namespace Mobile.ViewModels.Apps.TradeApp.News
{
	public interface INewsInfoViewModel : INewsInfoViewModelBase, INotifyPropertyChanged, IDisposable
    {
		IEconomicEventInfo EconomicEventInfo { get; }

        string UserDateTimeString { get; }
        string Currency { get; }
        string CountryCode { get; }
        string Name { get; }
        int Volatility { get; }
        string HtmlDescription { get; }

	    string ActualResultString { get; }
        string ConsensusResultString { get; }
        string PreviousResultString { get; }
    }
}
