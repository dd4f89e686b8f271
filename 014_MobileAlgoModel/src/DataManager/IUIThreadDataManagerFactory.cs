/*
 * Factory interface that supplies a writable UI-thread data manager.
 */
namespace Mobile.AlgoModel.DataManager
{
	public interface IUIThreadDataManagerFactory
	{
		IUIThreadDataManager Create();
	}
}
