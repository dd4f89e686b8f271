/*
 * Sets both thread pool minimums, worker and completion-port, to 10 when the current worker
 * minimum is below 10, and otherwise changes nothing.
 */
using System.Threading;

namespace Mobile.Infrastructure.Threading
{
	public class ThreadPoolConfigurator : IThreadPoolConfigurator
	{
		private const int MinimumThreadsCount = 10;

		public void Configure()
		{
			int minWorkerThreads;
			int minCompletionThreads;
			ThreadPool.GetMinThreads(out minWorkerThreads, out minCompletionThreads);
			if (minWorkerThreads < MinimumThreadsCount)
			{
				ThreadPool.SetMinThreads(MinimumThreadsCount, MinimumThreadsCount);
			}
		}
	}
}
