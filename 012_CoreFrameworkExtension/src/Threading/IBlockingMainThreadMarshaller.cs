namespace Core.Framework.Extension.Threading
{
	/// <summary>
	/// Runs the action on the application's main thread and blocks the caller until it is done.
	/// </summary>
	public interface IBlockingMainThreadMarshaller : IBlockingThreadMarshaller
	{
	}
}
