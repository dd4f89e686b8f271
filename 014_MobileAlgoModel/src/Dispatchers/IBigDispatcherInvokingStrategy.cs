using Mobile.CrossDomain.Threading;

namespace Mobile.AlgoModel.Dispatchers
{
	/// <summary>
	/// Invoking strategy of the big (application side) dispatcher.
	/// </summary>
	public interface IBigDispatcherInvokingStrategy : IInvokingStrategy
	{
	}
}
