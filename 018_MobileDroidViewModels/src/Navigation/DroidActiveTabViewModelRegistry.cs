/*
 * Maps active tab view models to keys generated from their type, in both directions. Two
 * dictionaries are kept in step, and every method works on them under one lock. `Register` adds to
 * both maps. When test tools are shown, it then counts the registered instances of the same exact
 * type and throws once that count passes the limit. `Unregister` removes from both maps using the
 * key stored for the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Application.Configuration;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Exceptions;
using Mobile.ViewModels.Navigation.Registry;
using Mobile.ViewModels.Tabs;

namespace Mobile.Droid.ViewModels.Navigation
{
    public class DroidActiveTabViewModelRegistry : IActiveTabViewModelRegistry
    {
        /// <summary>
        /// With the limit at 3, a fourth registered instance of one type throws, which matches the
        /// "fourth time" wording in the message.
        /// </summary>
        private const int MaxRegisteredViewModelsCount = 3;

        private readonly IShowDevelopmentFeatures _showDevelopmentFeatures;
        private readonly IViewModelUniqueKeyGenerator _viewModelUniqueKeyGenerator;

        private readonly Dictionary<string, ITabViewModel> _keyToViewModel =
            new Dictionary<string, ITabViewModel>();

        private readonly object _syncObject = new object();

        private readonly Dictionary<ITabViewModel, string> _viewModelToKey =
            new Dictionary<ITabViewModel, string>();

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidActiveTabViewModelRegistry));

        public DroidActiveTabViewModelRegistry(
            IShowDevelopmentFeatures showDevelopmentFeatures,
            IViewModelUniqueKeyGenerator viewModelUniqueKeyGenerator)
        {
            _showDevelopmentFeatures = showDevelopmentFeatures;
            _viewModelUniqueKeyGenerator = viewModelUniqueKeyGenerator;
        }

        public void Register(ITabViewModel viewModel)
        {
            lock (_syncObject)
            {
                var key = _viewModelUniqueKeyGenerator.Generate(viewModel.GetType());

                _logger.Info($"Register {viewModel.GetHashCode()} with key {key}");

                // `Dictionary.Add` throws `ArgumentException` on a duplicate. Registering the same
                // instance twice, or getting a repeated key from the generator, therefore fails
                // here.
                _keyToViewModel.Add(key, viewModel);
                _viewModelToKey.Add(viewModel, key);

                if (_showDevelopmentFeatures.ShowTestTools)
                {
                    // The count compares exact runtime types, so subclasses are counted
                    // separately. It scans every registered view model on each call.
                    var viewModelsCount =
                        _viewModelToKey.Keys.Count(vm => vm.GetType() == viewModel.GetType());

                    if (viewModelsCount > MaxRegisteredViewModelsCount)
                    {
                        // Both maps already hold the new entry when this is thrown.
                        throw new FailOnlyIfTestToolsEnabledException(
                            $"ViewModel {viewModel.GetType().Name} registered in {nameof(DroidActiveTabViewModelRegistry)} " +
                            "fourth time without unregistering");
                    }
                }
            }
        }

        public bool TryGetKey(ITabViewModel viewModel, out string key)
        {
            lock (_syncObject)
            {
                return _viewModelToKey.TryGetValue(viewModel, out key);
            }
        }

        public bool TryGetViewModel(string key, out ITabViewModel viewModel)
        {
            lock (_syncObject)
            {
                return _keyToViewModel.TryGetValue(key, out viewModel);
            }
        }

        public void Unregister(ITabViewModel viewModel)
        {
            lock (_syncObject)
            {
                // The indexer throws `KeyNotFoundException` for a view model that was never
                // registered or was already unregistered.
                var key = _viewModelToKey[viewModel];

                _logger.Info($"Unregister {viewModel.GetHashCode()} with key {key}");

                _keyToViewModel.Remove(key);
                _viewModelToKey.Remove(viewModel);
            }
        }
    }
}
