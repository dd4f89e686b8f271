/*
 * Checks a decimal point size for an error and exposes the error message text.
 */
namespace Mobile.ViewModels.Validation
{
  public interface IPointSizeValidator
  {
    bool HasError(decimal value);

    string ErrorMessage { get; }
  }
}
