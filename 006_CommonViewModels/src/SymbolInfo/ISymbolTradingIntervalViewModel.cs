/*
 * A trading session that runs from one weekday and time to another weekday and time, with a
 * comment and display flags.
 */
using System;

namespace Common.ViewModels.SymbolInfo
{
	public interface ISymbolTradingIntervalViewModel : IDisposable
	{
		DayOfWeek DayOfWeekFrom { get; }
		TimeSpan TimeSpanFrom { get; }
		DayOfWeek DayOfWeekTo { get; }
		TimeSpan TimeSpanTo { get; }
		string Comment { get; }
		bool IsIndicatedInterval { get; }
		bool IsBoldFontInterval { get; }
	}
}
