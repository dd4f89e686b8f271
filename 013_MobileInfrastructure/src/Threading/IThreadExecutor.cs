using System;

namespace Mobile.Infrastructure.Threading
{
	/// <summary>
	/// Runs actions on one thread, and ThreadId identifies that thread once started.
	/// </summary>
	public interface IThreadExecutor
    {
	    /// <summary>
		/// Represents the unique identifier of the thread that is used to execute actions. If <code>null</code> it means that this thread executor is not started.
	    /// </summary>
	    int? ThreadId { get; }

	    /// <summary>
	    /// The action shall be executed using the thread identified by <seealso cref="ThreadId"/> property.
	    /// </summary>
	    /// <param name="action"></param>
	    void Execute(Action action);
    }
}
