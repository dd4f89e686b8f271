using System;

namespace Mobile.ViewModels.Apps.TradeApp.News
{
	/// <summary>
	/// Any entry of the news timeline: an event or the header of a date.
	/// </summary>
	public interface INewsInfoViewModelBase : IDisposable
	{
	}
}
