/*
 * Builds the details card for the current symbol from three parts. The description falls back to
 * the symbol name, the property view models are gathered into one flat list from several
 * providers, and an inverted rate view model is created only when the availability service allows
 * it. The providers are made once for the symbol held at construction, and a PropertiesChanged
 * event from any of them rebuilds the whole list. A symbol update refreshes only the description.
 * Dispose unhooks the handlers and disposes the properties, the providers and the inverted rate.
 */
using Common.Domain.Symbols;
using Common.ViewModels.SymbolInfo;
using Common.ViewModels.SymbolInfo.Providers;
using Common.ViewModels.SymbolInfo.Providers.Factories;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Context;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolOverviewDetailsCardViewModel))]
    public class SymbolOverviewDetailsCardViewModel : ViewModel, ISymbolOverviewDetailsCardViewModel
    {
        private readonly IFactory<ISymbol, IInvertedRateViewModel> _invertedRateViewModelFactory;
        private readonly ICalculatedField<bool> _isInvertedRateVisible;
        private readonly ISymbolContext _symbolContext;
        private readonly ICalculatedField<string> _symbolDescription;
        private readonly ISymbolInfoProvidersFactory _symbolInfoProvidersFactory;
        private IInvertedRateViewModel _invertedRate;
        private IEnumerable<ISymbolPropertyViewModel> _propertiesBlock;
        private IEnumerable<ISymbolPropertiesProvider> _symbolPropertiesProviders;

        public SymbolOverviewDetailsCardViewModel(
            ISymbolContext symbolContext,
            IFactory<ISymbol, IInvertedRateViewModel> invertedRateViewModelFactory,
            ISymbolInfoProvidersFactory symbolInfoProvidersFactory,
            IInvertedRateAvailabilityService invertedRateAvailabilityService)
        {
            _symbolContext = symbolContext;
            _invertedRateViewModelFactory = invertedRateViewModelFactory;
            _symbolInfoProvidersFactory = symbolInfoProvidersFactory;
            // The handler is removed in Dispose; while it stays subscribed, the symbol context
            // holds a reference to this view model.
            _symbolContext.Updated += OnSymbolUpdated;

            _symbolDescription = this.CreateCalculatedField(nameof(SymbolDescription), CalculateSymbolDescription);
            // Visibility is computed from the context's current symbol each time the field is
            // refreshed; InitializeInvertedRate refreshes it once.
            _isInvertedRateVisible = this.CreateCalculatedField(nameof(IsInvertedRateVisible), () => invertedRateAvailabilityService.IsInvertedRateAvailable(_symbolContext.Value));

            // InitializeInvertedRate reads _isInvertedRateVisible, so it has to run after that
            // calculated field is created above.
            InitializeProvidersAndProperties();

            InitializeInvertedRate();
        }

        public bool IsInvertedRateVisible => _isInvertedRateVisible.Value;

        public string SymbolDescription => _symbolDescription.Value;

        public IEnumerable<ISymbolPropertyViewModel> PropertiesBlock
        {
            get => _propertiesBlock;
            private set
            {
                _propertiesBlock = value;

                RaisePropertyChanged(nameof(PropertiesBlock));
            }
        }

        public IInvertedRateViewModel InvertedRate
        {
            get => _invertedRate;
            private set
            {
                _invertedRate = value;

                RaisePropertyChanged(nameof(InvertedRate));
            }
        }

        private string CalculateSymbolDescription()
        {
            // For example, a symbol whose description is null or empty shows its name instead.
            return string.IsNullOrEmpty(_symbolContext.Value.Description)
                ? _symbolContext.Value.Name
                : _symbolContext.Value.Description;
        }

        private void OnSymbolUpdated()
        {
            _symbolDescription.Refresh();
        }

        private void InitializeProvidersAndProperties()
        {
            _symbolPropertiesProviders = _symbolInfoProvidersFactory.Create(_symbolContext.Value);

            // Builds the list once before subscribing, so PropertiesBlock is set even if no
            // provider ever raises PropertiesChanged.
            ProviderOnPropertiesChanged();

            _symbolPropertiesProviders.ForEach(provider => provider.PropertiesChanged += ProviderOnPropertiesChanged);
        }

        private void ProviderOnPropertiesChanged()
        {
            // Flattens every provider's properties, in provider order, into a new list that
            // replaces PropertiesBlock and raises its change notification. ToList fixes the list
            // now, so later reads do not query the providers again.
            PropertiesBlock = _symbolPropertiesProviders
                .SelectMany(block => block.Properties)
                .ToList();
        }

        private void InitializeInvertedRate()
        {
            _isInvertedRateVisible.Refresh();

            // When the service reports the rate as unavailable, InvertedRate stays null, and
            // DisposeInvertedRate allows for that.
            if (IsInvertedRateVisible)
            {
                InvertedRate = _invertedRateViewModelFactory.Create(_symbolContext.Value);
            }
        }

        private void DisposeProvidersAndProperties()
        {
            // Disposes only the property view models now in PropertiesBlock, then detaches from
            // each provider before disposing the providers themselves.
            DisposeProperties();

            _symbolPropertiesProviders.ForEach(provider => provider.PropertiesChanged -= ProviderOnPropertiesChanged);

            _symbolPropertiesProviders.DisposeAll();
        }

        private void DisposeProperties()
        {
            PropertiesBlock?.DisposeAll();
        }

        private void DisposeInvertedRate()
        {
            InvertedRate?.Dispose();
        }

        public void Dispose()
        {
            // Unsubscribing first stops description refreshes while the rest is being torn down.
            _symbolContext.Updated -= OnSymbolUpdated;

            DisposeProvidersAndProperties();

            DisposeInvertedRate();
        }
    }
}
