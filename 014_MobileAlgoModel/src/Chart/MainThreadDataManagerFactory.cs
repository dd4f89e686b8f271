/*
 * Returns a new MainThreadDataManager on each call; the factory itself is registered as one shared
 * instance.
 */
using Core.Container.Attributes;
using Mobile.AlgoModel.DataManager;

namespace Mobile.AlgoModel.Chart {
	[Export(InstanceKind.Single, typeof(IMainThreadDataManagerFactory))]
	public class MainThreadDataManagerFactory : IMainThreadDataManagerFactory
	{
		public IMainThreadDataManager Create()
		{
			var dataManager = new MainThreadDataManager();
			return dataManager;
		}
	}
}
