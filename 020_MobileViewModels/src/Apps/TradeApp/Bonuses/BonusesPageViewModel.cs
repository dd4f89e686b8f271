/*
 * Shows the account-level bonus summary: total, active and converted amounts plus the conversion
 * ratio, each held as a calculated text field. Each account, bonus or asset event refreshes only
 * the field that depends on it, and a change in deposit-asset readiness refreshes all four, since
 * every amount needs the asset name and digits. Until the deposit asset is ready the amounts are
 * null; the ratio is also null when its conversion type needs the asset name. The constructor must
 * run on the main thread, and Dispose removes the five event subscriptions made there.
 */
using System;
using System.ComponentModel;
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Equality;
using Common.Domain.Repositories;
using Common.Domain.Bonuses;
using Common.ViewModels;
using Common.ViewModels.Formatting;
using Common.ViewModels.Localization;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.LocalizedStrings.Symbols;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    [Export(InstanceKind.PerDependency, typeof (IBonusesPageViewModel))]
    public class BonusesPageViewModel : ViewModel, IBonusesPageViewModel
    {
        /// <summary>
        /// Used for amount precision while the deposit asset is not ready yet.
        /// </summary>
        private const int DefaultDigitsCount = 2;
        private readonly IAccountCalculatedInfoProvider _accountCalculatedInfoProvider;
        private readonly ICalculatedField<string> _activeBonusField;

        private readonly ICalculatedField<string> _convertedField;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly ICalculatedField<string> _ratioField;
        private readonly IRealizedBonusProvider _realizedBonusProvider;
        private readonly ICalculatedField<string> _totalBonusField;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public BonusesPageViewModel(ITradingAccountInfoRepository tradingAccountInfoRepository,
            IAccountCalculatedInfoProvider accountCalculatedInfoProvider,
            IMoneyFormatter moneyFormatter,
            IDepositAssetProvider depositAssetProvider,
            IRealizedBonusProvider realizedBonusProvider,
            ICurrentCultureService currentCultureService)
        {
            // Construction is only allowed on the main thread.
            ThreadAssert.IsMain();

            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _accountCalculatedInfoProvider = accountCalculatedInfoProvider;
            _moneyFormatter = moneyFormatter;
            _depositAssetProvider = depositAssetProvider;
            _realizedBonusProvider = realizedBonusProvider;
            _currentCultureService = currentCultureService;

            // Each field pairs a property name with its compute function; calling Refresh on a
            // field recomputes that function.
            _totalBonusField = CalculatedFields.CreateCalculatedField(this, nameof(TotalBonus), CalculateTotalBonus);
            _activeBonusField = CalculatedFields.CreateCalculatedField(this, nameof(ActiveBonus),
                CalculateActiveBonus);

            _ratioField = CalculatedFields.CreateCalculatedField(this, nameof(Ratio), CalculateRatio);
            _convertedField = CalculatedFields.CreateCalculatedField(this, nameof(Converted), CalculateConverted);


            // Each source event refreshes only the field it affects; the ratio field has no event
            // of its own here.
            _accountCalculatedInfoProvider.Updated += RefreshActiveBonus;
            _tradingAccountInfoRepository.TradingAccountInfo.Updated += RefreshTotalBonus;
            _realizedBonusProvider.RealizedBonusChanged += RefreshConverted;
            _depositAssetProvider.IsReadyChanged += OnDepositAssetProviderIsReadyChanged;
            _currentCultureService.CurrentCultureChanged += OnCurrentCultureChanged;
        }

        /// <summary>
        /// Null until the provider is ready, which makes every amount, and the volume-based ratio,
        /// come out null.
        /// </summary>
        private string DepositAssetNameOrNull
        {
            get
            {
                if (!_depositAssetProvider.IsReady)
                {
                    return null;
                }

                return _depositAssetProvider.DepositAsset.DisplayName;
            }
        }

        private ITradingAccountInfo TradingAccountInfo
        {
            get { return _tradingAccountInfoRepository.TradingAccountInfo; }
        }

        #region IBonusesPageViewModel Members

        public string TotalBonus
        {
            get { return _totalBonusField.Value; }
        }

        public string ActiveBonus
        {
            get { return _activeBonusField.Value; }
        }

        public string Ratio
        {
            get { return _ratioField.Value; }
        }

        public string Converted
        {
            get { return _convertedField.Value; }
        }

        /// <summary>
        /// Nothing here assigns this value; a culture change only raises its change notification so
        /// bindings re-read it.
        /// </summary>
        public int CurrentCulture { get; set; }

        #endregion

        #region Calculator

        /// <summary>
        /// Falls back to 2 digits until the deposit asset is ready, so an early call formats 12.5
        /// as 12.50.
        /// </summary>
        private int GetDepositAssetDigits()
        {
            if (!_depositAssetProvider.IsReady)
            {
                return DefaultDigitsCount;
            }

            return _depositAssetProvider.DepositAsset.Info.Digits;
        }

        private void OnCurrentCultureChanged()
        {
            RaisePropertyChanged(nameof(CurrentCulture));
        }

        /// <summary>
        /// A rate of zero yields the not-convertible message for either conversion type; any
        /// conversion type other than UsdVolume or Lots throws.
        /// </summary>
        private string CalculateRatio()
        {
            decimal value = TradingAccountInfo.BonusConversionRate;

            if (value == 0)
            {
                return LocalizedStrings.MobileStrings.BonusTransactions_BonusIsNotConvertible;
            }

            switch (TradingAccountInfo.BonusConversionType)
            {
                case BonusConversionType.UsdVolume:
                    // A volume-based ratio needs the asset name, so it stays null until the
                    // deposit asset is ready.
                    if (DepositAssetNameOrNull == null)
                    {
                        return null;
                    }

                    string nameTranslated = SymbolNameTranslator.Translate(DepositAssetNameOrNull, true);
                    // The rate is rendered in short forex-volume form and then shown after the
                    // translated asset name, separated by a space.
                    string volume = SizeFormatHelper.GetForexShortVolume(value, null);
                    return string.Format(LocalizedStrings.MobileStrings.BonusesTabViewModel_Ratio_0,
                        nameTranslated + " " + volume);
                case BonusConversionType.Lots:
                    // A lots-based ratio formats the raw rate directly and does not depend on the
                    // deposit asset.
                    return string.Format(LocalizedStrings.MobileStrings.BonusesTabViewModel_LotsRatio_0, value);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }


        #endregion

        #region Event Handlers

        /// <summary>
        /// The asset name and digits feed every field, so a readiness change recomputes all four;
        /// this is the only handler that refreshes the ratio.
        /// </summary>
        private void OnDepositAssetProviderIsReadyChanged()
        {
            RefreshTotalBonus();
            RefreshActiveBonus();
            RefreshConverted();
            _ratioField.Refresh();
        }

        private void RefreshConverted()
        {
            _convertedField.Refresh();
        }

        private void RefreshTotalBonus()
        {
            _totalBonusField.Refresh();
        }

        private void RefreshActiveBonus()
        {
            _activeBonusField.Refresh();
        }

        #endregion

        #region Calculate Fields

        /// <summary>
        /// Returns null while the asset name is unavailable; otherwise the amount is formatted with
        /// its sign as a prefix, followed by the asset name.
        /// </summary>
        private string FormatWithDepositAsset(decimal bonusAmount)
        {
            if (DepositAssetNameOrNull != null)
            {
                return _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(bonusAmount, DepositAssetNameOrNull,
                    GetDepositAssetDigits());
            }

            return null;
        }

        private string CalculateActiveBonus()
        {
            return FormatWithDepositAsset(_accountCalculatedInfoProvider.ActiveBonus);
        }

        private string CalculateTotalBonus()
        {
            // A missing bonus from either source counts as zero, so broker 100 and partner null
            // give a total of 100.
            return FormatWithDepositAsset(TradingAccountInfo.BonusFromBroker.GetValueOrDefault() +
                                          TradingAccountInfo.BonusFromPartner.GetValueOrDefault());
        }

        private string CalculateConverted()
        {
            return FormatWithDepositAsset(_realizedBonusProvider.CalculateRealizedBonus());
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Removes the same five handlers that the constructor added.
        /// </summary>
        public void Dispose()
        {
            _currentCultureService.CurrentCultureChanged -= OnCurrentCultureChanged;
            _accountCalculatedInfoProvider.Updated -= RefreshActiveBonus;
            _tradingAccountInfoRepository.TradingAccountInfo.Updated -= RefreshTotalBonus;
            _realizedBonusProvider.RealizedBonusChanged -= RefreshConverted;
            _depositAssetProvider.IsReadyChanged -= OnDepositAssetProviderIsReadyChanged;
        }

        #endregion
    }
}
