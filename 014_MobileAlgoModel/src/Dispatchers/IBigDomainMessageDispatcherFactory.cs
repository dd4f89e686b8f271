/*
 * Creates message dispatchers of two kinds; only the small one takes an assembly manager and a
 * running mode.
 */
using Mobile.AlgoModel.PluginSystem;
using Mobile.CrossDomain.Dispatchers;
using dorlaTor.API;

namespace Mobile.AlgoModel.Dispatchers
{
	public interface IBigDomainMessageDispatcherFactory
	{
		IMessageDispatcher CreateBigMessageDispatcher();
		IMessageDispatcher CreateSmallMessageDispatcher(IAssemblyManager assemblyManager, RunningMode runningMode);
	}
}
