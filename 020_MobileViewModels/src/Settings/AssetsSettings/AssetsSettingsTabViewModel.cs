/*
 * Settings tab that lists one settings view model per asset class. Asset classes from the
 * repository pass through a filter created by the injected factory, and the filtered collection
 * drives a view model collection that maps each class to a view model from the factory, all
 * sharing one memento. The result is wrapped for UI-thread use, and Dispose releases both the
 * filtered collection and the wrapper.
 */
using System.Collections.Generic;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Symbols;
using Common.ViewModels.Collections;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Persistence;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Settings.AssetsSettings
{
    [Export(InstanceKind.PerDependency, typeof(IAssetsSettingsTabViewModel))]
    public class AssetsSettingsTabViewModel : TabOrScreenViewModel, IAssetsSettingsTabViewModel
    {
        private readonly IFilteredRepositoryItemsCollection<IAssetClass> _filteredAssets;
        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = new List<IToolbarItemViewModel>();

        public AssetsSettingsTabViewModel(IAssetClassSettingsViewModelFactory assetClassSettingsViewModelFactory,
            AssetsSettingsMemento assetsSettingsMemento, IViewModelCollectionFactory viewModelCollectionFactory,
            IAssetClassRepository assetClassRepository,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IFactory<IAssetClassForSettingsTabFilter> assetClassForSettingsTabRelayFilterFactory)
        {
            // Which filter the factory returns decides which asset classes appear; the two filters
            // in this document either accept every class or only names containing Forex.
            var filter = assetClassForSettingsTabRelayFilterFactory.Create();
            _filteredAssets =
                filteredRepositoryItemsCollectionFactory.Create(assetClassRepository.AssetClasses,
                    filter);
            // The third argument pairs an asset class with an existing view model when their names
            // are equal.
            var assetsCollection = viewModelCollectionFactory
                .Create<IAssetClass, IAssetClassSettingsViewModel>(_filteredAssets,
                    assetClass => assetClassSettingsViewModelFactory.Create(assetClass, assetsSettingsMemento),
                    (assetClass, viewModel) => viewModel.Name == assetClass.Name);

            Assets = assetsCollection.AsUIThreadCollection();
        }

        public UIThreadCollection<IAssetClassSettingsViewModel> Assets { get; }

        public string AnalyticScreenId => "AssetsSettings";
        public string Title => LocalizedStrings.MobileStrings.Assets;
        public string TabInfoMessage => null;

        public void Dispose()
        {
            _filteredAssets.Dispose();
            Assets?.Dispose();
        }
    }
}
