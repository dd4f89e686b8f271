/*
 * A full-screen indicator list that owns an action button and exposes its indicators through an
 * expandable collection adapter.
 */
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Main.ActionButton;

namespace Mobile.ViewModels.Chart.IndicatorList
{
    public interface IIndicatorCollectionViewModel : IFullScreenViewModel, IActionButtonOwner
    {
        IExpandableCollectionAdapter Indicators { get; }
    }
}
