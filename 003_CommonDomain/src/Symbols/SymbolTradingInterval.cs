/*
 * Immutable trading session given as a start second and an end second, which IsInside treats as
 * inclusive week seconds.
 */
using System.Diagnostics;

namespace Common.Domain.Symbols
{
	[DebuggerDisplay("SymbolTradingInterval({StartSecond}-{EndSecond})")]
	public class SymbolTradingInterval : ISymbolTradingInterval
	{
		public SymbolTradingInterval(int startSecond, int endSecond)
		{
			EndSecond = endSecond;
			StartSecond = startSecond;
		}

		public int StartSecond { get; }

		public int EndSecond { get; }
	}
}
