namespace Core.Container.Build
{
	/// <summary>
	/// A part that checks itself when the container is built, so a bad registration fails then
	/// and not at its first resolve.
	/// </summary>
	public interface IBuildable
	{
		void Build();
	}
}
