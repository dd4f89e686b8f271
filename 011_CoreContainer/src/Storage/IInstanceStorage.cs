namespace Core.Container.Storage
{
	/// <summary>
	/// The instances of one storage category.
	/// </summary>
	public interface IInstanceStorage : IContextDependentInstanceStorage
	{
		void DisposeInstances();

		IInstanceStorage CreateEmptyClone(LifetimeScopeKind lifetimeScopeKind);
	}
}
