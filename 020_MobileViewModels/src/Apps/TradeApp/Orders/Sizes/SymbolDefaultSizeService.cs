/*
 * Routes reads and writes of a symbol's default order size to one of three per-kind default size
 * services. The kind is picked from the account type and the symbol's asset class settings.
 * SymbolDefaultSizeService asks UISizeKindProvider for the kind on every call and caches nothing,
 * so a settings change applies to the next get or set. Both classes are registered as single
 * instances.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.ViewModels.Services.AssetClass;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;

#pragma warning disable 1591

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Sizes
{
    [Export(InstanceKind.Single, typeof(ISymbolDefaultSizeService))]
    public class SymbolDefaultSizeService : ISymbolDefaultSizeService
    {
        private readonly ILotDefaultSizeService _lotDefaultSizeService;
        private readonly IStakeDefaultSizeService _stakeDefaultSizeService;
        private readonly IUISizeKindProvider _uiSizeKindProvider;
        private readonly IUnitDefaultSizeService _unitDefaultSizeService;

        public SymbolDefaultSizeService(IUISizeKindProvider uiSizeKindProvider,
            ILotDefaultSizeService lotDefaultSizeService, IUnitDefaultSizeService unitDefaultSizeService,
            IStakeDefaultSizeService stakeDefaultSizeService)
        {
            _uiSizeKindProvider = uiSizeKindProvider;
            _lotDefaultSizeService = lotDefaultSizeService;
            _unitDefaultSizeService = unitDefaultSizeService;
            _stakeDefaultSizeService = stakeDefaultSizeService;
        }

        public Size GetDefaultSize(ISymbol symbolModel)
        {
            return GetSizeService(symbolModel)
                .GetDefaultSizeForSymbol(symbolModel);
        }

        /// <summary>
        /// The size is stored by whichever service matches the symbol's kind at this moment. If the
        /// kind later changes, GetDefaultSize reads from a different service and does not see this
        /// value.
        /// </summary>
        public void SetDefaultSize(ISymbol symbolModel, Size size)
        {
            GetSizeService(symbolModel)
                .SetDefaultSizeForSymbol(symbolModel, size);
        }

        /// <summary>
        /// Any kind other than Unit, Lot or Stake throws instead of falling back, so a new
        /// UISizeKind member needs its own case here.
        /// </summary>
        private IDefaultSizeService GetSizeService(ISymbol symbolModel)
        {
            var uiSizeKind = _uiSizeKindProvider.GetSizeKind(symbolModel);
            switch (uiSizeKind)
            {
                case UISizeKind.Unit:
                    return _unitDefaultSizeService;
                case UISizeKind.Lot:
                    return _lotDefaultSizeService;
                case UISizeKind.Stake:
                    return _stakeDefaultSizeService;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }

    [Export(InstanceKind.Single, typeof(IUISizeKindProvider))]
    public class UISizeKindProvider : IUISizeKindProvider
    {
        private readonly ITradingAccountInfo _tradingAccountInfo;
        private readonly IAssetClassSettingsService _assetClassSettingsService;

        public UISizeKindProvider(ITradingAccountInfo tradingAccountInfo,
            IAssetClassSettingsService assetClassSettingsService)
        {
            _tradingAccountInfo = tradingAccountInfo;
            _assetClassSettingsService = assetClassSettingsService;
        }

        /// <summary>
        /// Stake is returned only in the account-type branch below. Stake sizes are therefore
        /// reached only for that account type.
        /// </summary>
        public UISizeKind GetSizeKind(ISymbol symbolModel)
        {
            // The account type overrides the asset class setting: every symbol on a Dallania
            // account uses stakes.
            if (_tradingAccountInfo.TraderAccountType == AccountType.SpreadBetting)
            {
                return UISizeKind.Stake;
            }

            // The asset class settings are looked up on every call. Only Units maps to Unit; every
            // other trading mode falls back to Lot.
            var tradingMode = _assetClassSettingsService.GetSettings(symbolModel.AssetClass).TradingMode;
            switch (tradingMode)
            {
                case AssetClassTradingMode.Units:
                    return UISizeKind.Unit;
                default:
                    return UISizeKind.Lot;
            }
        }
    }
}
