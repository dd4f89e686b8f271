using Core.Container.Creation;
using Core.Container.Registration.ResolutionContext;

namespace Core.Container.Storage
{
	/// <summary>
	/// Gives the stored instance for a key, or creates it with the factory, within the context of
	/// one resolution.
	/// </summary>
	public interface IContextDependentInstanceStorage
	{
		object GetOrCreateInstance(IResolutionContext resolutionContext, InstanceKey instanceKey, IDependencyFactory dependencyFactory);
	}
}
