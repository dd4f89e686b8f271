/*
 * Carries one settable TimeSpan, the time offset, as a root memento that can be stored.
 */
namespace Mobile.Domain.Time
{
	using System;

	using Common.Domain.Persistence;

	public class UserTimeOffsetMemento : IRootMemento, IStorableMemento
	{
		public TimeSpan TimeOffset { get; set; }
	}
}
