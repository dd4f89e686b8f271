/*
 * Tab that shows a strategy provider's description as HTML. The description is read once from the
 * context's details when the tab is constructed. The tab also has a localized title, a fixed
 * analytic screen id and an empty toolbar item list.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Context;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs 
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IStrategyProviderDescriptionTabViewModel))]
    public class StrategyProviderDescriptionTabViewModel
        : TabOrScreenViewModel, IStrategyProviderDescriptionTabViewModel
    {
        public StrategyProviderDescriptionTabViewModel(
            IStrategyProviderContext strategyProviderContext)
        {
            // Details may be null, which leaves the description null;
            // StrategyProviderDetailsTabsProvider only creates this tab when the description has
            // characters.
            DescriptionAsHtml = strategyProviderContext.StrategyProvider.Details?.Description;
        }

        public string TabInfoMessage => null;

        public string AnalyticScreenId { get; } = "StrategyProviderDescription";

        public string Title { get; } = MobileStrings.Description;

        public string DescriptionAsHtml { get; }

        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = new List<IToolbarItemViewModel>();
    }
}
