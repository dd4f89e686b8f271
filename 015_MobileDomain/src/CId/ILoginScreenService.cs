/*
 * Shows the login and sign-up screens; the attempt to show the startup screen reports success as a
 * bool.
 */
namespace Mobile.Domain.CId
{
	public interface ILoginScreenService
	{
		void ShowLogInScreen();
		bool TryShowStartupScreen();
		void ShowSignUpScreen();
	}
}
