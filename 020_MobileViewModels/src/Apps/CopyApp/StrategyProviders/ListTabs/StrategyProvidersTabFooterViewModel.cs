/*
 * Exposes whether the shared filtered repository can load more providers, as a bindable
 * CanLoadMore that refreshes on the repository's CanLoadMoreChanged event. The tab view model
 * creates this footer only while its list is non-empty.
 */
using Common.Domain.Repositories;
using Core.Container.Attributes;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Common.ViewModels.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IStrategyProvidersTabFooterViewModel))]
    public class StrategyProvidersTabFooterViewModel : ViewModel, IStrategyProvidersTabFooterViewModel
    {
        readonly ICalculatedField<bool> _canLoadMoreField;
        readonly IFilteredStrategyProviderRepository _filteredStrategyProviderRepository;

        public StrategyProvidersTabFooterViewModel(IFilteredStrategyProviderRepository filteredStrategyProviderRepository)
        {
            _filteredStrategyProviderRepository = filteredStrategyProviderRepository;
            // The lambda reads the repository on every Refresh, so CanLoadMore always matches the
            // repository's value at the last change event.
            _canLoadMoreField = CalculatedFields.CreateCalculatedField(this, nameof(CanLoadMore), () => _filteredStrategyProviderRepository.CanLoadMore);
            _filteredStrategyProviderRepository.CanLoadMoreChanged += OnFilteredStrategyProviderRepositoryCanLoadMoreChanged;
        }

        public bool CanLoadMore => _canLoadMoreField.Value;

        void OnFilteredStrategyProviderRepositoryCanLoadMoreChanged()
        {
            _canLoadMoreField.Refresh();
        }

        public void Dispose()
        {
            // Only the event subscription is released; the repository is shared and is not
            // disposed here.
            _filteredStrategyProviderRepository.CanLoadMoreChanged -= OnFilteredStrategyProviderRepositoryCanLoadMoreChanged;
        }
    }
}
