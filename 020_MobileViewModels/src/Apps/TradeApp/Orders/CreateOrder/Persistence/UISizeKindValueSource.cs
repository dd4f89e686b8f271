/*
 * Works out which size kind the order UI shows. Fake spread betting gives FakeStake, a spread
 * betting account gives Stake, a lots-or-units source reporting Units gives Unit, and anything
 * else gives Lot. The value is recalculated when the inner lots-or-units source is invalidated,
 * not when the account info changes. The inner source is created from the given symbol context and
 * disposed here.
 */
using Common.Domain.Account;
using Common.Domain.Sizes;
using Common.Domain.ValueSources;
using Common.ViewModels.Services.AssetClass;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Context;
using Mobile.ViewModels.Controls.SizeControl;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence
{
    [Export(InstanceKind.PerDependency, typeof(IUISizeKindValueSource))]
    public class UISizeKindValueSource : ValueSourcePerDependency<UISizeKind>, IUISizeKindValueSource
    {

        private readonly ILotsOrUnitsValueSource _lotsOrUnitsValueSource;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        public UISizeKindValueSource(ISymbolContext symbolContext, ITradingAccountInfo tradingAccountInfo,
            IFactory<ISymbolContext, ILotsOrUnitsValueSource> lotsOrUnitsValueSourceFactory) : base(ThreadKind.Main)
        {
            // The inner source follows the same symbol context, so its invalidation marks this
            // value as needing recalculation.
            _lotsOrUnitsValueSource= lotsOrUnitsValueSourceFactory.Create(symbolContext);
            _tradingAccountInfo = tradingAccountInfo;
            _lotsOrUnitsValueSource.Invalidated += OnLotsOrUnitsInvalidated;
        }

        private void OnLotsOrUnitsInvalidated()
        {
            Invalidate();
        }

        protected override UISizeKind CalculateValue()
        {
            // The fake spread betting check comes first, so such an account gives FakeStake
            // whatever its account type or the units mode is.
            if (_tradingAccountInfo.IsFakeSpreadBetting)
            {
                return UISizeKind.FakeStake;
            }
            
            if (_tradingAccountInfo.TraderAccountType == AccountType.SpreadBetting)
            {
                return UISizeKind.Stake;
            }
            // Only reached for accounts that are not spread betting, so the lots-or-units source
            // then decides between Unit and Lot.
            if (_lotsOrUnitsValueSource.Value == AssetClassTradingMode.Units)
            {
                return UISizeKind.Unit;
            }
            return UISizeKind.Lot;
        }
        public override void Dispose()
        {
            // The handler is detached before the inner source is disposed, then the base class is
            // disposed.
            _lotsOrUnitsValueSource.Invalidated -= OnLotsOrUnitsInvalidated;
            _lotsOrUnitsValueSource.Dispose();
            base.Dispose();
        }
    }
}
