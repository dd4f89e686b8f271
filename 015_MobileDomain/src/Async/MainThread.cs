/*
 * Holds one process-wide TaskFactory, which stays null until Initialize sets it. A second
 * Initialize call throws InvalidOperationException.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Async
{
	public static class MainThread
	{
		public static TaskFactory TaskFactory { get; private set; }

		public static void Initialize(TaskFactory taskFactory)
		{
			if (TaskFactory != null)
			{
				throw new InvalidOperationException("Already initialized");
			}

			TaskFactory = taskFactory;
		}
	}
}
