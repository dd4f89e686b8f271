/*
 * Declares no members and inherits none; it serves only as a type.
 */
namespace Mobile.ViewModels.Settings
{
    public interface ISettingsViewModel
    {
    }
}
