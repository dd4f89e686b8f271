using Core.Container;
using Core.Container.Attributes;

namespace Mobile.AlgoModel.Dispatchers
{
	/// <summary>
	/// Each Create call asks the container factory for a new instance, because the strategy is
	/// exported as PerDependency.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IBigDispatcherInvokingStrategyFactory))]
	public class MobileBigDispatcherInvokingStrategyFactory : IBigDispatcherInvokingStrategyFactory
	{
		private readonly IFactory<IBigDispatcherInvokingStrategy> _mainDispatcherInvokingStrategyFactory;

		public MobileBigDispatcherInvokingStrategyFactory(
			IFactory<IBigDispatcherInvokingStrategy> mainDispatcherInvokingStrategyFactory)
		{
			_mainDispatcherInvokingStrategyFactory = mainDispatcherInvokingStrategyFactory;
		}

		public IBigDispatcherInvokingStrategy Create()
		{
			return _mainDispatcherInvokingStrategyFactory.Create();
		}
	}
}
