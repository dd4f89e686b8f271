/*
 * Validates dialog text, returning an error message string for the given value.
 */
namespace Mobile.ViewModels.Validation
{
  public interface IDialogTextValidator
  {
    string GetErrorMessage(string value);
  }
}
