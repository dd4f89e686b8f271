/*
 * One titled checkbox row whose checked state can be read and set.
 */
namespace Mobile.ViewModels.Services.Dialogs
{
    public interface ICheckBoxItemViewModel
    {
        string Title { get; }

        bool IsChecked { get; set; }
    }
}
