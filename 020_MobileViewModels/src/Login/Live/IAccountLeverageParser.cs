/*
 * Parses an account leverage string, and the int? result allows null.
 */
namespace Mobile.ViewModels.Login.Live
{
    public interface IAccountLeverageParser
    {
        int? TryParse(string accountLeverage);
    }
}
