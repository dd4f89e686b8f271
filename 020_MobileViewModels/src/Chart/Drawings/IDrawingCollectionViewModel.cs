/*
 * Makes the drawing collection a full-screen view model that also owns an action button.
 */
using Mobile.ViewModels.Main.ActionButton;

namespace Mobile.ViewModels.Chart.Drawings
{
    public interface IDrawingCollectionViewModel : IFullScreenViewModel, IActionButtonOwner
    {
    }
}
