/*
 * Builds the add-indicator tree: one item view model from metadata for a symbol, and named groups
 * that wrap an item array with an initial expanded state.
 */
using Mobile.CrossDomain.Metadata;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    public interface IIndicatorTreeViewModelFactory
    {
        IIndicatorItemViewModelBase CreateItemViewModel(IndicatorMetadata metadata,
                                                        string symbolName);

        IAddIndicatorGroupViewModel CreateGroupViewModel(string name,
                                                         bool isExpanded,
                                                         IIndicatorItemViewModelBase[] items);
    }
}
