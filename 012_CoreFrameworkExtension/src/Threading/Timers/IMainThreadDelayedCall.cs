using System;

namespace Core.Framework.Extension.Threading.Timers
{
	/// <summary>
	/// Runs its action once on the main thread, one delay after the last Start.
	/// </summary>
	public interface IMainThreadDelayedCall : IDisposable
	{
		/// <summary>
		/// True from Start until the action has run or the call is stopped.
		/// </summary>
		bool IsPending { get; }

		/// <summary>
		/// Starts the delay; a call that is already pending waits the whole delay again.
		/// </summary>
		void Start();

		/// <summary>
		/// Drops a pending call; the action does not run.
		/// </summary>
		void Stop();
	}
}
