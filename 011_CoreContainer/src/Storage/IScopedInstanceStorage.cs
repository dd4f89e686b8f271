namespace Core.Container.Storage
{
	/// <summary>
	/// The instances of one lifetime scope, with the singletons it shares with its parent.
	/// </summary>
	public interface IScopedInstanceStorage : IContextDependentInstanceStorage
	{
		void DisposeOwnedInstances();

		IScopedInstanceStorage CreateChildStorage();
	}
}
