/*
 * Navigatable screen with an analytic id that exposes a read-only list of toolbar item view
 * models.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Analytic;

namespace Mobile.ViewModels.TabToolbarItems
{
    public interface IScreenWithToolbar : INavigatableViewModel, IAnalyticIdProvider
    {
        IReadOnlyList<IToolbarItemViewModel> ToolbarItems { get; }
    }
}
