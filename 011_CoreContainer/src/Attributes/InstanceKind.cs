namespace Core.Container.Attributes
{
	/// <summary>
	/// The container's three lifetimes, see <see cref="Core.Container.Storage.LifetimeScopedInstanceStorage"/>.
	/// </summary>
	public enum InstanceKind
	{
		/// <summary>One instance for the root scope and all of its children.</summary>
		Single,

		/// <summary>One instance for each lifetime scope.</summary>
		PerLifetimeScope,

		/// <summary>A new instance for each dependency.</summary>
		PerDependency
	}
}
