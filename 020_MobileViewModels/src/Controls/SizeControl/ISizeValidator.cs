/*
 * Checks a single decimal size value and returns true when it is valid.
 */
namespace Mobile.ViewModels.Controls.SizeControl
{
    public interface ISizeValidator
    {
        bool IsValid(decimal value);
    }
}
