namespace Core.Container
{
	/// <summary>
	/// Whether a lifetime scope is the container itself or a scope begun inside it.
	/// </summary>
	public enum LifetimeScopeKind
	{
		Root,
		Inner
	}
}
