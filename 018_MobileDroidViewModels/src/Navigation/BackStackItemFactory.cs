/*
 * Builds the entries that the navigation service puts on the back stack. An entry is built either
 * from a view-model type plus an optional parameter, or around a view-model instance that already
 * exists. Both public `Create` overloads go through `CreateBackStackItem`. It asks the key
 * generator for a key for the type. It then passes the key, type, parameter, instance and every
 * injected service into a new `BackStackItem`. The factory keeps no mutable state, and each item
 * receives the same service instances the factory was built with.
 */
using System;
using Mobile.Droid.ViewModels.Instrumentation;
using Mobile.Droid.ViewModels.ThreadZone;
using Mobile.ViewModels;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Navigation.Registry;
using Core.Framework.Extension.Threading;

namespace Mobile.Droid.ViewModels.Navigation
{
    public class BackStackItemFactory : IBackStackItemFactory
    {
        private readonly IViewModelUniqueKeyGenerator _viewModelUniqueKeyGenerator;
        private readonly IViewModelFactory _viewModelFactory;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IThreadZoneAwareInitializationService _threadZoneAwareInitializationService;
        private readonly IThreadZoneAwareViewModelDisposeService _threadZoneAwareViewModelDisposeService;
        private readonly ILongOperationLogger _longOperationLogger;

        public BackStackItemFactory(
            IViewModelUniqueKeyGenerator viewModelUniqueKeyGenerator,
            IViewModelFactory viewModelFactory,
            IMainThreadDispatcher mainThreadDispatcher,
            IThreadZoneAwareInitializationService threadZoneAwareInitializationService,
            IThreadZoneAwareViewModelDisposeService threadZoneAwareViewModelDisposeService,
            ILongOperationLogger longOperationLogger)
        {
            _viewModelUniqueKeyGenerator = viewModelUniqueKeyGenerator;
            _viewModelFactory = viewModelFactory;
            _mainThreadDispatcher = mainThreadDispatcher;
            _threadZoneAwareInitializationService = threadZoneAwareInitializationService;
            _threadZoneAwareViewModelDisposeService = threadZoneAwareViewModelDisposeService;
            _longOperationLogger = longOperationLogger;
        }

        /// <summary>
        /// The instance argument is passed as null, so the item is given only the type and the
        /// caller's parameter.
        /// </summary>
        public IBackStackItem Create(Type viewModelType, object viewModelParameter)
        {
            return CreateBackStackItem(viewModelType, viewModelParameter, null);
        }

        /// <summary>
        /// The type is taken from `GetType`, so the item records the runtime type of the instance.
        /// The parameter is null. A null `viewModel` throws at `GetType` before any item is built.
        /// </summary>
        public IBackStackItem Create(INavigatableViewModel viewModel)
        {
            var viewModelType = viewModel.GetType();

            return CreateBackStackItem(viewModelType, null, viewModel);
        }

        private BackStackItem CreateBackStackItem(
            Type viewModelType,
            object viewModelParameter,
            INavigatableViewModel viewModel)
        {
            // A key is requested on every call, including when an item of the same type already
            // exists.
            var uniqueKey = _viewModelUniqueKeyGenerator.Generate(viewModelType);

            return new BackStackItem(
                uniqueKey,
                viewModelType,
                viewModelParameter,
                viewModel,
                _viewModelFactory,
                _mainThreadDispatcher,
                _threadZoneAwareInitializationService,
                _threadZoneAwareViewModelDisposeService,
                _longOperationLogger);
        }
    }
}
