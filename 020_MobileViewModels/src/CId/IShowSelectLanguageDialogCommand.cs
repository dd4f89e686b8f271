using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.CId
{
    /// <summary>
    /// Opens the language picker.
    /// </summary>
    public interface IShowSelectLanguageDialogCommand : INavigationCommand
    {
    }
}
