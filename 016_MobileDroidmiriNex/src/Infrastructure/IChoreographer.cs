/*
 * Schedules an action to run later and accepts a cancellation token.
 */
using System;
using System.Threading;

namespace Mobile.Droid.miriNex.Infrastructure
{
	public interface IChoreographer
	{
		void Schedule(Action action, CancellationToken cancellationToken);
	}
}
