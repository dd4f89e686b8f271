/*
 * Combines the size entry with two thread-safe text rows, the expected margin for the trade side
 * and the volume, and decides when each row is shown. Volume visibility depends on a size kind
 * value source and on the broker build flag. Expected-margin visibility depends on the trading
 * account and is refreshed on each account update. The view model creates its child view models
 * and value sources through factories. Dispose detaches its two handlers and disposes those
 * children, the volume wrapper and the base.
 */
using Common.Domain.Account;
using Common.Domain.Application.Configuration.Elronex;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Validation;
using Common.Domain.Sizes;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin
{
    [Export(InstanceKind.PerDependency, typeof(ISizeWithExpectedMarginViewModel))]
    public class SizeWithExpectedMarginViewModel : ViewModelWithPropagatedValidation, ISizeWithExpectedMarginViewModel
    {
        private readonly ICalculatedField<bool> _isExpectedMarginVisible;
        private readonly ICalculatedField<bool> _isVolumeVisible;
        private readonly IElronexBuildConfiguration _elronexBuildConfiguration;
        private readonly IUISizeKindValueSource _sizeKindValueSource;
        private readonly ITradingAccountInfo _tradingAccountInfo;


        public SizeWithExpectedMarginViewModel(
            IElronexBuildConfiguration elronexBuildConfiguration,
            ITradingAccountInfo tradingAccountInfo,
            IFactory<ISizeViewModelWithDescription> sizeViewModelWithDescriptionFactory,
            IFactory<ITradeSideAwareExpectedMarginDescriptionValueSource> expectedMarginViewModelValueSourceFactory,
            IFactory<IUISizeKindValueSource> sizeKindValueSourceFactory,
            IVolumeValueSource volumeValueSource)
        {
            _elronexBuildConfiguration = elronexBuildConfiguration;
            _tradingAccountInfo = tradingAccountInfo;

            SizeViewModelWithDescription = sizeViewModelWithDescriptionFactory.Create();
            // The wrapped value sources are what the view binds to, and both wrappers are disposed
            // in Dispose.
            TradeSideAwareExpectedMarginDescription = expectedMarginViewModelValueSourceFactory.Create().ToThreadSafeViewModel();
            Volume = volumeValueSource.ToThreadSafeViewModel();
            // This separate size kind value source drives volume visibility, independently of the
            // kind held by the size view model.
            _sizeKindValueSource = sizeKindValueSourceFactory.Create();
            _isVolumeVisible = CalculatedFields
                .CreateCalculatedField(this, nameof(IsVolumeVisible), CalculateIsVolumeVisible);
            _isExpectedMarginVisible = CalculatedFields
                .CreateCalculatedField(this, nameof(IsExpectedMarginVisible), CalculateIsExpectedMarginVisible);

            // Handlers are attached only after both fields exist, so no handler can refresh an
            // unassigned field.
            _sizeKindValueSource.Invalidated += OnSizeKindValueSourceInvalidated;
            _tradingAccountInfo.Updated += OnTradingAccountInfoUpdated;

            AddChildrenForValidation(SizeViewModelWithDescription);
        }


        public ISizeViewModelWithDescription SizeViewModelWithDescription { get; }

        public IThreadSafeValueSourceViewModel<string> TradeSideAwareExpectedMarginDescription { get; }

        public IThreadSafeValueSourceViewModel<string> Volume { get; }

        public bool IsVolumeVisible => _isVolumeVisible.Value;

        public bool IsExpectedMarginVisible => _isExpectedMarginVisible.Value;

        
        private void OnTradingAccountInfoUpdated()
        {
            _isExpectedMarginVisible.Refresh();
        }

        private bool CalculateIsExpectedMarginVisible()
        {
            // The margin is hidden only for a limited-risk account of hedged type. A limited-risk
            // account of any other type, or any account that is not limited-risk, still shows it.
            return !(_tradingAccountInfo.IsLimitedRisk
                     && _tradingAccountInfo.TraderAccountType == AccountType.Hedged);
        }

        private void OnSizeKindValueSourceInvalidated()
        {
            _isVolumeVisible.Refresh();
        }

        private bool CalculateIsVolumeVisible()
        {
            // Volume is shown only for non-Elronex builds while the size is entered in lots.
            return _elronexBuildConfiguration.IsElronexBroker == false && _sizeKindValueSource.Value == UISizeKind.Lot;
        }
        
        public override void Dispose()
        {
            // Handlers are detached before anything is disposed, and the base is disposed last.
            _sizeKindValueSource.Invalidated -= OnSizeKindValueSourceInvalidated;
            _tradingAccountInfo.Updated -= OnTradingAccountInfoUpdated;
            Volume.Dispose();
            TradeSideAwareExpectedMarginDescription.Dispose();
            SizeViewModelWithDescription.Dispose();
            _sizeKindValueSource.Dispose();
            base.Dispose();
        }
    }
}
