namespace Mobile.ViewModels.Commands
{
	/// <summary>
	/// Counts quick taps; enough of them in a row offer to send troubleshooting information.
	/// </summary>
	public interface ITroubleshootingClickCommand : IMobileCommand
	{
	}
}
