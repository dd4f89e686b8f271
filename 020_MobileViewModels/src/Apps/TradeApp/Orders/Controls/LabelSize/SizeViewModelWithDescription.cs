/*
 * Wraps a size input view model and adds two labels derived from its size kind: a name for the
 * field, and a description of the unit the size is entered in. Both labels are calculated fields.
 * They are recalculated together whenever the inner view model's kind value source reports an
 * invalidation. The inner view model is registered as a validation child, so its errors show up in
 * this view model's validation. This wrapper creates and owns the inner view model, and detaches
 * from and disposes it in Dispose.
 */
using Common.Domain.Account;
using Common.Domain.Sizes;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Validation;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize
{
    [Export(InstanceKind.PerDependency, typeof(ISizeViewModelWithDescription))]
    public class SizeViewModelWithDescription : ViewModelWithPropagatedValidation, ISizeViewModelWithDescription
    {
        private readonly ITradingAccountInfo _tradingAccountInfo;
        private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
        private readonly IQuickTradeService _quickTradeService;
        private readonly ICalculatedField<string> _sizeKindDescriptionField;
        private readonly ICalculatedField<string> _sizeNameField;
        private readonly ISymbolContext _symbolContext;

        public SizeViewModelWithDescription(
            ISizeContext sizeContext,
            ISymbolContext symbolContext,
            ITradingAccountInfo tradingAccountInfo,
            ISizeViewModelFactory sizeViewModelFactory,
            IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
            IQuickTradeService quickTradeService)
        {
            _symbolContext = symbolContext;
            _tradingAccountInfo = tradingAccountInfo;
            _quickTradeService = quickTradeService;
            _brokerSpecificStringsProvider = brokerSpecificStringsProvider;

            SizeViewModel = sizeViewModelFactory.Create(sizeContext, symbolContext);
            SizeViewModel.Kind.ValueSourceInvalidated += OnSizeKindValueSourceInvalidated;
            // Registering the child makes its validation state part of this view model's
            // validation.
            AddChildrenForValidation(SizeViewModel);

            // The description field is seeded with a value computed now. The name field is created
            // without one and refreshed on the next line. Both approaches compute the label for
            // the current kind during construction.
            _sizeKindDescriptionField = CalculatedFields.CreateCalculatedField(this, nameof(SizeKindDescription),
                CalculateSizeKindDescription, CalculateSizeKindDescription());
            _sizeNameField = CalculatedFields.CreateCalculatedField(this, nameof(SizeName), CalculateSizeName);
            _sizeNameField.Refresh();
        }

        public ISizeViewModel SizeViewModel { get; }
        public string SizeName => _sizeNameField.Value;
        public string SizeKindDescription => _sizeKindDescriptionField.Value;

        /// <summary>
        /// Both labels depend only on the kind, so one invalidation refreshes both.
        /// </summary>
        private void OnSizeKindValueSourceInvalidated()
        {
            _sizeKindDescriptionField.Refresh();
            _sizeNameField.Refresh();
        }

        private string CalculateSizeKindDescription()
        {
            string sizeKindDescription;
            switch (SizeViewModel.Kind.Value)
            {
                case UISizeKind.Lot:
                    sizeKindDescription = MobileStrings.LotsInPlural;
                    break;
                case UISizeKind.Stake:
                    sizeKindDescription = MobileStrings.Stakes;
                    break;
                case UISizeKind.Unit:
                    // With quick trade enabled, units are described by the symbol's own
                    // measurement units rather than the generic localized word.
                    sizeKindDescription = _quickTradeService.IsQuickTradeEnabled
                        ? _symbolContext.Value.MeasurementUnits
                        : MobileStrings.Units;
                    break;
                case UISizeKind.FakeStake:
                    // Fake stakes are labelled with the deposit asset's display name, or with an
                    // empty string when there is no deposit asset.
                    sizeKindDescription = _tradingAccountInfo.GetDepositAssetOrNull()?.DisplayName ?? string.Empty;
                    break;
                default:
                    // A kind outside the four handled values throws here. Because both labels are
                    // computed in the constructor, this would happen during construction.
                    throw new ArgumentOutOfRangeException("Unknown value of UISizeKind enum.");
            }

            return sizeKindDescription;
        }

        private string CalculateSizeName()
        {
            switch (SizeViewModel.Kind.Value)
            {
                // Lot and stake share the broker-specific quantity label. Units use the
                // broker-specific volume label instead.
                case UISizeKind.Lot:
                case UISizeKind.Stake:

                    return _brokerSpecificStringsProvider.Quantity;
                case UISizeKind.Unit:
                    return _brokerSpecificStringsProvider.Volume;
                case UISizeKind.FakeStake:
                    return MobileStrings.Size;
                default:
                    throw new ArgumentOutOfRangeException("Unknown value of UISizeKind enum.");
            }
        }

        public override void Dispose()
        {
            // Unsubscribing before disposing the child stops kind invalidations from refreshing
            // the fields of a disposed view model.
            SizeViewModel.Kind.ValueSourceInvalidated -= OnSizeKindValueSourceInvalidated;
            SizeViewModel.Dispose();
            base.Dispose();
        }
    }
}
