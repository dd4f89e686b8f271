/*
 * Immutable holder of a symbol's long and short swap values and the optional weekdays for triple
 * swap rollover and triple rollover commission.
 */
using System;

namespace Common.Domain.Symbols
{
	public class SymbolSwap
	{
		public SymbolSwap(
			decimal swapLong, decimal swapShort,
			DayOfWeek? swap3DaysRollover,
			DayOfWeek? rolloverCommission3Days)
		{
			ThreeDaysRollover = swap3DaysRollover;
			Short = swapShort;
			Long = swapLong;
			RolloverCommission3Days = rolloverCommission3Days;
		}

		public decimal Long { get; }

		public decimal Short { get; }

		public DayOfWeek? ThreeDaysRollover { get; }

		public DayOfWeek? RolloverCommission3Days { get; }
	}   
}
