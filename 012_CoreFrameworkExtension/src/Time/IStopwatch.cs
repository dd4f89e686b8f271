/*
 * Declares a stopwatch that reports its Elapsed time and whether it is started.
 */
using System;

namespace Core.Framework.Extension.Time
{
	public interface IStopwatch 
	{
		TimeSpan Elapsed { get; }
		void Start ();
		void Restart ();
		void Stop ();
		bool IsStarted { get; }
	}
}
