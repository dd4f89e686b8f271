using Mobile.CrossDomain.Threading;

namespace Mobile.AlgoModel
{
	/// <summary>
	/// Invoking strategy that handles queued messages one at a time on the thread pool.
	/// </summary>
	public interface IThreadPoolInvokingStrategy : IInvokingStrategy
	{
	}
}
