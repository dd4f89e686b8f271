/*
 * Factory that builds a main-thread indicator instance from a parameters object.
 */
namespace Mobile.AlgoModel.PluginSystem
{
	public interface IMainThreadIndicatorInstanceFactory
	{
		IMainThreadIndicatorInstance Create(MainThreadIndicatorInstanceParameters parameters);
	}
}
