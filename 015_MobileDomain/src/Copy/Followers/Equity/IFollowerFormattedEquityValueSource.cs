/*
 * A disposable string value source for a follower's equity that also exposes the raw source it
 * formats.
 */
using System;
using Common.Domain.ValueSources;

namespace Mobile.Domain.Copy.Followers.Equity
{
	public interface IFollowerFormattedEquityValueSource : IValueSourcePerDependency<string>, IDisposable
	{
		IFollowerEquityValueSource RawValueSource { get; }
	}
}
