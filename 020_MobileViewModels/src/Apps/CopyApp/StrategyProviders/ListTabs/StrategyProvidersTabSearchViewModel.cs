/*
 * Holds the strategies tab's search state: the search text, whether the search bar is visible, and
 * a filter that reads the text on demand. Text changes raise SearchTextChanged with the new value.
 * Toggling search mode clears the text, and hiding the filter or disposing turns the shared search
 * mode off.
 */
using System;
using Common.Domain.Repositories.Collections.Filtering;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.Search;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Threading;
using Common.ViewModels.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IStrategyProvidersTabSearchViewModel))]
    public class StrategyProvidersTabSearchViewModel : ViewModel, IStrategyProvidersTabSearchViewModel
    {
        readonly ICalculatedField<bool> _isSearchVisible;
        readonly IMobileThreadSafeField<string> _searchText;
        readonly IStrategySearchModeService _strategySearchModeService;

        public StrategyProvidersTabSearchViewModel(IStrategySearchModeService strategySearchModeService, IMobileRelayCommandFactory mobileRelayCommandFactory,
            IFactory<Func<string>, IStrategiesFilter> strategiesFilterFactory)
        {
            _strategySearchModeService = strategySearchModeService;
            // Every Set on the field calls OnSearchTextChanged, which forwards the new text to
            // SearchTextChanged subscribers.
            _searchText = MobileThreadSafeFields.CreateMutable<string>(this, OnSearchTextChanged);
            _isSearchVisible = CalculatedFields.CreateCalculatedField(this, nameof(IsSearchVisible), () => _strategySearchModeService.IsOn);
            // The filter gets a closure rather than a copy of the text, so each match reads the
            // latest value of _searchText.
            Filter = strategiesFilterFactory.Create(() => _searchText.Get());
            HideFilterCommand = mobileRelayCommandFactory.Create(HideFilter);
            _strategySearchModeService.SearchToggled += OnSearchToggled;
        }

        public IMobileCommand HideFilterCommand { get; }

        /// <summary>
        /// Mirrors IsOn of the shared search mode service and is re-read only when this view model
        /// calls Refresh.
        /// </summary>
        public bool IsSearchVisible => _isSearchVisible.Value;

        public string SearchText
        {
            get => _searchText.Get();
            set => _searchText.Set(value);
        }

        public IRepositoryItemsFilter<IStrategyProvider> Filter { get; }

        public event Action<string>? SearchTextChanged;

        void OnSearchTextChanged()
        {
            SearchTextChanged.Raise(SearchText);
        }

        void OnSearchToggled()
        {
            // The text is cleared before visibility is refreshed, so subscribers see an empty
            // search whether the bar is opening or closing.
            SearchText = string.Empty;
            _isSearchVisible.Refresh();
        }

        void HideFilter()
        {
            // Setting IsOn to false from here is followed by an explicit Refresh, so visibility
            // updates even if no SearchToggled event arrives.
            _strategySearchModeService.IsOn = false;
            _isSearchVisible.Refresh();
        }

        public void Dispose()
        {
            _strategySearchModeService.SearchToggled -= OnSearchToggled;
            // Turns search mode off so that the shared service does not stay in search mode after
            // this tab is gone.
            _strategySearchModeService.IsOn = false;
            _searchText.Dispose();
            HideFilterCommand.Dispose();
        }
    }
}
