namespace Mobile.ViewModels.Commands.Async
{
	/// <summary>
	/// An async command built from delegates.
	/// </summary>
	public interface IAsyncMobileRelayCommand : IAsyncMobileCommand
	{
	}
}
