/*
 * Exposes the task schedulers for the main thread, the thread pool and the UI thread.
 */
using System.Threading.Tasks;

namespace Core.Framework.Extension.Tasks
{
	public interface ITaskSchedulersProvider
	{
		TaskScheduler MainThread{get;}
		TaskScheduler ThreadPool{get;}
		TaskScheduler UIThread{ get; }
	}
}
