/*
 * Types the indicator panel title collection factory as the short panel title factory.
 */
namespace Mobile.ViewModels.Chart.Panels.Title
{
    public interface IIndicatorPanelTitleCollectionViewModelFactory : IPanelTitleCollectionViewModelShortFactory
    {
    }
}
