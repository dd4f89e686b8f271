namespace Mobile.ViewModels.Commands
{
	/// <summary>
	/// A command that opens or closes screens.
	/// </summary>
	public interface INavigationCommand : IMobileCommand
	{
	}
}
