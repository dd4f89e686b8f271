/*
 * Empty parameter type for initializing the live-account creation page.
 */
namespace Mobile.ViewModels.Login.Live
{
	public class CreateLiveAccountViewModelParameters
	{
	}
}
