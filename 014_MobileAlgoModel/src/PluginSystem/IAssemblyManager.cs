/*
 * Creates an instance of a given type and returns it as a plain object.
 */
using System;

namespace Mobile.AlgoModel.PluginSystem
{
	public interface IAssemblyManager
	{
		object CreateRemoteInstance(Type type);
	}
}
