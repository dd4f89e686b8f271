namespace Mobile.ViewModels.Commands.Async
{
	/// <summary>
	/// A relay command that cannot execute while its previous run is still busy.
	/// </summary>
	public interface IAsyncMobileRelayCommandWithBusy : IAsyncMobileRelayCommand
	{
	}
}
