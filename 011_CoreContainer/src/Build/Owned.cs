namespace Core.Container.Build
{
	/// <summary>
	/// Who disposes an instance: the lifetime scope that created it, or its user.
	/// </summary>
	public enum Owned
	{
		ByContainer,
		Externally
	}
}
