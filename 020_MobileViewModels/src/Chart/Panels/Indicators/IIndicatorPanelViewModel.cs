/*
 * Types the indicator panel as a panel view model with no members of its own.
 */
namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    public interface IIndicatorPanelViewModel : IPanelViewModel
    {
    }
}
