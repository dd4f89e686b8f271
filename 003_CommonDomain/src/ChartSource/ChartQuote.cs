/*
 * Timed bid/ask quote in which either side may be missing. Equality and the hash use only Bid and
 * Ask. Two quotes at different times, or with a different trusted-time flag, therefore compare as
 * equal, and a null side equals a null side.
 */
using System;

namespace Common.Domain.ChartSource
{
	public struct ChartQuote : IEquatable<ChartQuote>
	{
		public ChartQuote(DateTime time, double? bid, double? ask, bool isTrustedServerTime)
		{
			Time = time;
			Bid = bid;
			Ask = ask;
			IsTrustedServerTime = isTrustedServerTime;
		}

		public DateTime Time { get; }

		public double? Bid { get; }

		public double? Ask { get; }

		public bool IsTrustedServerTime { get; }

		public bool Equals(ChartQuote other)
		{
			return Bid.Equals(other.Bid) && Ask.Equals(other.Ask);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj))
			{
				return false;
			}

			if (obj is ChartQuote)
			{
				var other = (ChartQuote)obj;
				return Equals(other);
			}

			return false;
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// Combines the same two fields that Equals compares, so equal quotes give equal
				// hashes.
				return (Bid.GetHashCode() * 397) ^ Ask.GetHashCode();
			}
		}
	}
}
