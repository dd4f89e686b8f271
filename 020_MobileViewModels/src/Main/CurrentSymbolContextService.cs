/*
 * Tracks the symbol context of whichever non-dialog view model is on top, and raises
 * SymbolContextChanged when that context changes. When the top view model changes, the service
 * drops its subscription to the previous provider. It then takes the new top view model if it
 * implements ISymbolSelectorProvider, subscribes to its SymbolContextChanged and copies its
 * SymbolContext. If the new top view model is not a provider, the current context becomes null.
 * Dispose removes both kinds of subscription.
 */
namespace Mobile.ViewModels.Main
{
    using System;

    using Core.Container.Attributes;
    using Core.Framework.Extension.Extensions;

    using global::Mobile.Domain.Context;
    using global::Mobile.ViewModels.ActionBar;
    using global::Mobile.ViewModels.Base;
    using global::Mobile.ViewModels.Navigation;

    [Export(InstanceKind.Single, typeof(ICurrentSymbolContextService))]
    public class CurrentSymbolContextService : ICurrentSymbolContextService
    {
        private readonly ITopViewModelService _topViewModelService;
        private ISymbolContext _currentSymbolContext;
        /// <summary>
        /// The provider currently subscribed to; null when the top view model is not a provider, or
        /// after Dispose.
        /// </summary>
        private ISymbolSelectorProvider _symbolSelectorProvider;

        public CurrentSymbolContextService(ITopViewModelService topViewModelService)
        {
            _topViewModelService = topViewModelService;
            _topViewModelService.ViewModelInstanceExceptDialogsChanged += UpdateSymbolSelectorProvider;

            // Reads the top view model once at construction, so CurrentSymbolContext is set before
            // any change event arrives.
            UpdateSymbolSelectorProvider();
        }

        public ISymbolContext CurrentSymbolContext
        {
            get => _currentSymbolContext;
            private set
            {
                // Compares by reference: setting the same context again raises no event, so
                // repeated provider notifications with an unchanged context stay silent.
                if (value == _currentSymbolContext)
                {
                    return;
                }

                _currentSymbolContext = value;
                SymbolContextChanged.Raise();
            }
        }

        public event Action SymbolContextChanged;

        private void UpdateSymbolSelectorProvider()
        {
            // Unsubscribing first keeps at most one provider subscribed; without it, an old
            // provider would still push its context after the top view model changed.
            UnsubscribeFromSymbolContextProvider();

            var symbolSelectorProvider = _topViewModelService.ViewModelInstanceExceptDialogs as ISymbolSelectorProvider;
            if (symbolSelectorProvider == null)
            {
                // Raises SymbolContextChanged only if a context was set before, because the setter
                // ignores an unchanged value.
                CurrentSymbolContext = null;
                return;
            }

            _symbolSelectorProvider = symbolSelectorProvider;
            _symbolSelectorProvider.SymbolContextChanged += UpdateSymbolContext;
            // Pulls the provider's current context now, since subscribing only catches later
            // raises of its event.
            UpdateSymbolContext();
        }

        private void UnsubscribeFromSymbolContextProvider()
        {
            if (_symbolSelectorProvider == null)
            {
                return;
            }

            _symbolSelectorProvider.SymbolContextChanged -= UpdateSymbolContext;
            _symbolSelectorProvider = null;
        }

        private void UpdateSymbolContext()
        {
            // Yields null when no provider is held.
            CurrentSymbolContext = _symbolSelectorProvider?.SymbolContext;
        }

        public void Dispose()
        {
            UnsubscribeFromSymbolContextProvider();

            _topViewModelService.ViewModelInstanceExceptDialogsChanged -= UpdateSymbolSelectorProvider;
        }
    }
}
