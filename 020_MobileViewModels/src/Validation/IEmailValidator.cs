/*
 * Validates an email address and returns an error message string for it.
 */
namespace Mobile.ViewModels.Validation
{
  public interface IEmailValidator
  {
    string TryToGetErrorMessage(string email);
  }
}
