/*
 * Factory interface that supplies an IBigDispatcherInvokingStrategy instance.
 */
namespace Mobile.AlgoModel.Dispatchers
{
	public interface IBigDispatcherInvokingStrategyFactory
	{
		IBigDispatcherInvokingStrategy Create();
	}
}
