namespace Core.Container.Storage
{
	/// <summary>
	/// How an instance key finds its holder: a slot fixed when the container was built, or an
	/// entry made at runtime.
	/// </summary>
	public enum IndexKind
	{
		BuildTime,
		Runtime
	}
}
