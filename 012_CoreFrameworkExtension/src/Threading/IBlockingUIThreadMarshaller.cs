namespace Core.Framework.Extension.Threading
{
	/// <summary>
	/// Runs the action on the UI thread and blocks the caller until it is done.
	/// </summary>
	public interface IBlockingUIThreadMarshaller : IBlockingThreadMarshaller
	{
	}
}
