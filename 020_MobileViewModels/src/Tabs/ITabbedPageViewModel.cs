/*
 * Page that hosts tabs in one of three layouts. It holds a UI-thread collection of tab view
 * models, a settable selected tab, that tab's toolbar items, a swipe lock flag and an onboarding
 * ribbon.
 */
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.TabToolbarItems;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Main.FluidOnBoardingRibbon;
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Tabs
{
    public enum TabsViewType
    {
        MainTabs,
        SymbolOverview,
        History
    }

    public interface ITabbedPageViewModel : IPageViewModel
    {
        IFluidOnBoardingRibbonViewModel FluidOnBoardingRibbonViewModel { get; }
        ITabViewModel SelectedTabViewModel { get; set; }
        IUIThreadCollection<ITabViewModel> TabViewModelCollection { get; }
        List<IToolbarItemViewModel> SelectedTabToolbarItemViewModelCollection { get; }
        bool IsSwipeLocked { get; }
        /// <summary>
        /// Selects a tab by its view model type rather than by instance.
        /// </summary>
        void SetSelectedTab(Type tabViewModelType);

        /// <summary>
        /// Parameterless, so handlers read SelectedTabViewModel for the new tab.
        /// </summary>
        event Action SelectedTabViewModelChanged;
    }
}
