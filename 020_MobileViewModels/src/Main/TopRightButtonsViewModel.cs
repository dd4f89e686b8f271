/*
 * Keeps a UI-thread collection of toolbar buttons matched to what is on screen. Whenever the top
 * non-dialog view model or the current tab changes, GetItems picks the source. A screen with its
 * own toolbar supplies its items, a tabbed page supplies the current tab's items, and anything
 * else gives none. On each change the collection is cleared and refilled, not diffed.
 */
namespace Mobile.ViewModels.Main
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    using Core.Container.Attributes;
    using Core.Framework.Extension.Extensions;

    using Mobile.ViewModels.Base;
    using Mobile.ViewModels.Collections;
    using Mobile.ViewModels.Navigation;
    using Mobile.ViewModels.Tabs;
    using Mobile.ViewModels.TabToolbarItems;

    [Export(InstanceKind.PerDependency, typeof(ITopRightButtonsViewModel))]
    public class TopRightButtonsViewModel : ViewModel,
                                            ITopRightButtonsViewModel
    {
        private readonly ICurrentTabViewModelService _currentTabViewModelService;
        private readonly ObservableCollection<IToolbarItemViewModel> _tabToolbarItemViewModelObservableCollection;
        private readonly ITopViewModelService _topViewModelService;

        public TopRightButtonsViewModel(
            ITopViewModelService topViewModelService,
            ICurrentTabViewModelService currentTabViewModelService)
        {
            _topViewModelService = topViewModelService;
            _currentTabViewModelService = currentTabViewModelService;

            _topViewModelService.ViewModelInstanceExceptDialogsChanged += UpdateItems;
            _currentTabViewModelService.Invalidated += UpdateItems;

            // The observable collection is filled before the UI-thread wrapper is created, so the
            // initial items are present from the start.
            _tabToolbarItemViewModelObservableCollection = new ObservableCollection<IToolbarItemViewModel>(GetItems());
            TabToolbarItemViewModelUIThreadCollection = _tabToolbarItemViewModelObservableCollection.AsUIThreadCollection();
        }

        public UIThreadCollection<IToolbarItemViewModel> TabToolbarItemViewModelUIThreadCollection { get; }

        private void UpdateItems()
        {
            var items = GetItems();

            // Example: switching from a tabbed page with three tab buttons to a plain screen
            // clears all three and adds none.
            _tabToolbarItemViewModelObservableCollection.Clear();
            _tabToolbarItemViewModelObservableCollection.AddRange(items);
        }

        private IEnumerable<IToolbarItemViewModel> GetItems()
        {
            var viewModel = _topViewModelService.ViewModelInstanceExceptDialogs;
            switch (viewModel)
            {
                // The first matching case wins: a view model that is both a screen with a toolbar
                // and a tabbed page uses its own toolbar items.
                case IScreenWithToolbar screenWithToolbar:
                    return screenWithToolbar.ToolbarItems;
                case ITabbedPageViewModel _:
                    // A null current tab and a null tab collection both fall back to an empty
                    // array.
                    IEnumerable<IToolbarItemViewModel> currentTabItemViewModel = _currentTabViewModelService.CurrentTabViewModel?.TabToolbarItemViewModelCollection;
                    return currentTabItemViewModel ?? Array.Empty<IToolbarItemViewModel>();
                default:
                    return Array.Empty<IToolbarItemViewModel>();
            }
        }

        /// <summary>
        /// Unsubscribes from both change sources before disposing the UI-thread collection, so no
        /// update runs against a disposed wrapper.
        /// </summary>
        public void Dispose()
        {
            _topViewModelService.ViewModelInstanceExceptDialogsChanged -= UpdateItems;
            _currentTabViewModelService.Invalidated -= UpdateItems;

            TabToolbarItemViewModelUIThreadCollection.Dispose();
        }
    }
}
