/*
 * Contract for a disposable news list entry that carries a date and a title.
 */
using System;

namespace Mobile.ViewModels.Apps.TradeApp.News
{
	public interface IHeaderNewsInfoViewModel : INewsInfoViewModelBase, IDisposable
	{
		DateTime Date { get; }
		string Title { get; }
	}
}
