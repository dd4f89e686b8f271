/*
 * Gives the copy "following stopped" blotter item its own type over the following view model.
 */
namespace Mobile.ViewModels.Blotter.Items.Copy
{
    public interface ICopyFollowingStoppedItemViewModel : ICopyFollowingViewModel
    {
    }
}
