/*
 * Builds a symbol's overnight-cost rows, choosing the set by whether the trading account is swap
 * free. Swap-free accounts see the administrative charge, an optional three-day charge and the
 * grace period. Other accounts see long and short swaps with a unit postfix and the three-day
 * swap. A listener on the account's updated event rebuilds the rows, so switching the swap-free
 * status changes which set is shown. Dispose removes that listener.
 */
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.Listeners;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Common.ViewModels.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using Mobile.LocalizedStrings.Extensions;

namespace Common.ViewModels.SymbolInfo.Providers.Swap
{
    [Export(InstanceKind.PerDependency, typeof(ISwapPropertiesProvider))]
    public class SwapPropertiesProvider : SymbolPropertiesProviderBase, ISwapPropertiesProvider, IUpdatedEventListener
    {
        private readonly ISwapPropertiesConfiguration _swapPropertiesConfiguration;
        private readonly ISymbolPropertyViewModelFactory _symbolPropertyViewModelFactory;
        private readonly ITradingAccountInfo _tradingAccountInfo;
        private readonly UpdatedEventListener _updatedEventListener;

        public SwapPropertiesProvider(ISymbol symbolModel, ITradingAccountInfo tradingAccountInfo, ISymbolPropertyViewModelFactory symbolPropertyViewModelFactory,  ISwapPropertiesConfiguration swapPropertiesConfiguration) : base(symbolModel)
        {
            _tradingAccountInfo = tradingAccountInfo;
            _symbolPropertyViewModelFactory = symbolPropertyViewModelFactory;
            _swapPropertiesConfiguration = swapPropertiesConfiguration;
            // The wrapper listener is what is registered on the account event, and it calls
            // UpdateProperties directly. The same instance must be passed to RemoveListener in
            // Dispose.
            _updatedEventListener = new UpdatedEventListener(UpdateProperties);
            _tradingAccountInfo.UpdatedEvent.AddListener(_updatedEventListener, true);
            UpdateProperties();
        }

        public void OnUpdated()
        {
            UpdateProperties();
        }

        protected sealed override IEnumerable<ISymbolPropertyViewModel> CreateProperties()
        {
            // The charge is always labeled USD, whatever the symbol's currencies are.
            if (_tradingAccountInfo.IsSwapFree)
            {
                yield return CreateSymbolProperty(MobileStrings.SymbolInfo_AdministrativeCharge, $"{SymbolModel.AdministrativeCharge} USD");
                var commission = TryGetRolloverCommission3Days();
                // A missing three-day rollover commission drops this row completely, unlike the
                // three-day swap, which shows a not-available text.
                if (commission.HasChars())
                {
                    yield return CreateSymbolProperty(MobileStrings.ThreeDaysAdministrativeCharge, commission);
                }
                yield return CreateSymbolProperty(MobileStrings.SymbolInfo_GracePeriod, SymbolModel.GracePeriod.ToDisplayName());
            }
            else
            {
                // Points-based swaps get the configured pips text, and every other calculation
                // type gets "%". For example, a SwapLong of -2.5 in points shows as "-2.5 "
                // followed by the pips text.
                var postfix = SymbolModel.SwapCalculationType == SwapCalculationType.Points ? 
                    _swapPropertiesConfiguration.PipsString : "%";

                yield return CreateSymbolProperty(_swapPropertiesConfiguration.SwapLongTitle, $"{SymbolModel.SwapLong} {postfix}");
                yield return CreateSymbolProperty(_swapPropertiesConfiguration.SwapShortTitle, $"{SymbolModel.SwapShort} {postfix}");
                yield return CreateSymbolProperty(_swapPropertiesConfiguration.ThreeDaysSwapsTitle, GetThreeDaysSwaps());
            }
        }

        private string? TryGetRolloverCommission3Days()
        {
            var rolloverCommission3Days = SymbolModel.RolloverCommission3Days;
            return rolloverCommission3Days == null 
                ? null 
                : rolloverCommission3Days.Value.ToLocalizedString();
        }

        /// <summary>
        /// A null three-day rollover shows the not-available string, so this row is always present
        /// for accounts that are not swap free.
        /// </summary>
        private string GetThreeDaysSwaps()
        {
            return SymbolModel.Swap3DaysRollover == null ? 
                MobileStrings.OrderWindow_NA : SymbolModel.Swap3DaysRollover.Value.ToLocalizedString();
        }        

        private ISymbolPropertyViewModel CreateSymbolProperty(string header, string value)
        {
            var headerValueSource = new ConstantValueSource<string>(header);
            var valueValueSource = new ConstantValueSource<string>(value);
            return _symbolPropertyViewModelFactory.Create(headerValueSource, valueValueSource);
        }

        public override void Dispose()
        {
            // The listener is removed before base disposal, using the same wrapper instance that
            // was registered.
            _tradingAccountInfo.UpdatedEvent.RemoveListener(_updatedEventListener);
            base.Dispose();
        }
    }
}
