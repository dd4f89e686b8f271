/*
 * Shows the account's balance, equity, gross profit and net profit converted from the deposit
 * currency into USD, as formatted text plus two profit signs for one balance-line page. The
 * conversion is done by a defer exchanger built from the deposit and USD assets. It exists only
 * while both assets report ready and is rebuilt whenever either readiness changes. Each displayed
 * value is a calculated field whose lambda yields an empty string (or ProfitSign.Zero) until its
 * inputs are ready. Events from the account info, the calculated-info provider, the ready monitor,
 * the culture service and the exchanger each refresh only the fields that depend on them.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Assets;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Equality;
using Common.Domain.Listeners;
using Common.Domain.Symbols.Exchangers;
using Common.Domain.Symbols.Exchangers.Defer;
using Common.Domain.Trading.Positions;
using Common.ViewModels.Formatting;
using Common.ViewModels.Localization;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Main.BalanceLine;

[Export(InstanceKind.PerDependency, typeof (IBalanceInUsdPageViewModel))]
public class BalanceInUsdPageViewModel : ViewModel, IBalanceInUsdPageViewModel, IBalancePageViewModel, IBalanceLinePageViewModel, IUpdatedEventListener, IDeferExchangerChangedListener
{
    private readonly IAccountCalculatedInfoProvider _accountCalculatedInfoProvider;
    private readonly ICurrentCultureService _currentCultureService;
    private readonly IDeferExchangerFactory _deferExchangerFactory;
    private readonly IDepositAssetProvider _depositAssetProvider;
    private readonly IMoneyFormatter _moneyFormatter;
    private readonly ISystemReadyMonitor _systemReadyMonitor;
    private readonly ITradingAccountInfo _tradingAccountInfo;
    private readonly IUsdAssetProvider _usdAssetProvider;
    private readonly ICalculatedField<string> _balance;
    private readonly ICalculatedField<string> _equity;
    private readonly ICalculatedField<string> _grossProfit;
    private readonly ICalculatedField<ProfitSign> _grossProfitSign;
    private readonly ICalculatedField<string> _netProfit;
    private readonly ICalculatedField<ProfitSign> _netProfitSign;

    /// <summary>
    /// Null whenever the USD or deposit asset is not ready; it is replaced, not mutated, by
    /// RefreshExchanger, which also disposes the previous instance.
    /// </summary>
    private IDeferExchanger? _deferExchanger;

    public BalanceInUsdPageViewModel(IDepositAssetProvider depositAssetProvider, IUsdAssetProvider usdAssetProvider, ISystemReadyMonitor systemReadyMonitor, IMoneyFormatter moneyFormatter, ITradingAccountInfo tradingAccountInfo, IAccountCalculatedInfoProvider accountCalculatedInfoProvider, ICurrentCultureService currentCultureService, IDeferExchangerFactory deferExchangerFactory)
    {
        ThreadAssert.IsMain();
        _depositAssetProvider = depositAssetProvider;
        _usdAssetProvider = usdAssetProvider;
        _systemReadyMonitor = systemReadyMonitor;
        _moneyFormatter = moneyFormatter;
        _tradingAccountInfo = tradingAccountInfo;
        _accountCalculatedInfoProvider = accountCalculatedInfoProvider;
        _currentCultureService = currentCultureService;
        _deferExchangerFactory = deferExchangerFactory;
        _balance = CalculatedFields.CreateCalculatedField<string>(this, "Balance", 
            () =>
            {
                // Shows blank rather than an unconverted amount whenever conversion is not
                // possible, for example while the deposit asset is not ready. Otherwise the
                // deposit-currency balance is converted by the exchanger and then formatted with
                // the USD prefix and digits.
                return _deferExchanger != null && IsReadyToCalculateDepositRelatedValue() ? FormatAsMoneyWithPrefix(_deferExchanger.Exchange(_tradingAccountInfo.Balance)) : string.Empty;
            }
        );
        _equity = CalculatedFields.CreateCalculatedField<string>(this, "Equity", 
            () =>
            {
                return _deferExchanger != null && IsReadyToCalculateDepositRelatedValue() ? FormatAsMoneyWithPrefix(_deferExchanger.Exchange(_accountCalculatedInfoProvider.Equity)) : string.Empty;
            }
        );
        _grossProfit = CalculatedFields.CreateCalculatedField<string>(this, "GrossProfit", 
            () =>
            {
                return _deferExchanger != null && IsReadyToCalculateDepositRelatedValue() ? FormatAsMoneyWithPrefix(_deferExchanger.Exchange(_accountCalculatedInfoProvider.GrossProfit)) : string.Empty;
            }
        );
        _grossProfitSign = CalculatedFields.CreateCalculatedField<ProfitSign>(this, "GrossProfitSign", 
            () =>
            {
                // The sign is taken from the unconverted deposit-currency gross profit, so it
                // needs only the system to be ready, not the exchanger or the USD asset; before
                // that it reports Zero.
                return _systemReadyMonitor.IsReady ? _accountCalculatedInfoProvider.GrossProfit.ToProfitSign() : ProfitSign.Zero;
            }
        );
        _netProfit = CalculatedFields.CreateCalculatedField<string>(this, "NetProfit", 
            () =>
            {
                return _deferExchanger != null && IsReadyToCalculateDepositRelatedValue() ? FormatAsMoneyWithPrefix(_deferExchanger.Exchange(_accountCalculatedInfoProvider.NetProfit)) : string.Empty;
            }
        );
        _netProfitSign = CalculatedFields.CreateCalculatedField<ProfitSign>(this, "NetProfitSign", 
            () =>
            {
                return _systemReadyMonitor.IsReady ? _accountCalculatedInfoProvider.NetProfit.ToProfitSign() : ProfitSign.Zero;
            }
        );
        // Subscriptions come after every field is created, because the handlers and the
        // RefreshExchanger call just below call Refresh on those fields.
        _tradingAccountInfo.UpdatedEvent.AddListener(this, true);
        _systemReadyMonitor.IsReadyChanged += new Action(RefreshBalanceAndCalculatedProperties);
        _accountCalculatedInfoProvider.Updated += new Action(OnAccountCalculatedInfoProviderUpdated);
        _currentCultureService.CurrentCultureChanged += new Action(OnCurrentCultureChanged);
        _depositAssetProvider.IsReadyChanged += new Action(OnDepositAssetIsReadyChanged);
        _usdAssetProvider.IsReadyChanged += new Action(RefreshExchanger);
        // Builds the first exchanger at once if both assets are already ready, so the money fields
        // are filled without waiting for a readiness event.
        RefreshExchanger();
    }

    /// <inheritdoc />
    public string Balance => _balance.Value;

    /// <inheritdoc />
    public string Equity => _equity.Value;

    /// <inheritdoc />
    public string GrossProfit => _grossProfit.Value;

    /// <inheritdoc />
    public ProfitSign GrossProfitSign => _grossProfitSign.Value;

    /// <inheritdoc />
    public string NetProfit => _netProfit.Value;

    /// <inheritdoc />
    public ProfitSign NetProfitSign => _netProfitSign.Value;

    /// <inheritdoc />
    public int CurrentCulture { get; set; }

    /// <inheritdoc />
    public void OnDeferExchangerChanged(IDeferExchanger deferExchanger)
    {
        // A new or changed exchanger affects only the four converted money strings; the sign
        // fields read unconverted values and are left alone.
        _balance.Refresh();
        _equity.Refresh();
        _grossProfit.Refresh();
        _netProfit.Refresh();
    }

    /// <inheritdoc />
    public void OnUpdated()
    {
        // Trading-account updates feed only Balance; equity and profits come from the
        // calculated-info provider and are refreshed by its Updated event instead.
        RefreshBalance();
    }

    private void OnDepositAssetIsReadyChanged()
    {
        // The exchanger is rebuilt first, so the full refresh that follows sees the new exchanger
        // (or null) rather than one built for the previous deposit asset state.
        RefreshExchanger();
        RefreshBalanceAndCalculatedProperties();
    }

    private void RefreshExchanger()
    {
        // The old exchanger is unsubscribed and disposed before being dropped, so it can no longer
        // call OnDeferExchangerChanged on this object. This runs on every readiness change of
        // either asset.
        _deferExchanger?.ChangedEvent.RemoveListener(this);
        _deferExchanger?.Dispose();
        _deferExchanger = null;
        // The deposit asset is the source currency and the USD asset the target. If either one is
        // not ready, the field stays null and the money lambdas return empty strings.
        if (!_usdAssetProvider.IsReady || !_depositAssetProvider.IsReady)
        {
            return;
        }
        _deferExchanger = _deferExchangerFactory.CreateExchanger(_depositAssetProvider.DepositAsset, _usdAssetProvider.UsdAsset, _tradingAccountInfo);
        _deferExchanger.ChangedEvent.AddListener(this, true);
        // Called directly because listening starts only now, so the money fields are refreshed
        // against the new exchanger immediately rather than at its first change.
        OnDeferExchangerChanged(_deferExchanger);
    }

    private string FormatAsMoneyWithPrefix(decimal balance)
    {
        // Uses the USD asset's display name as the prefix and its Digits as the precision. The
        // lambdas call this only when an exchanger exists, which in turn exists only while the USD
        // asset is ready.
        return _moneyFormatter.FormatWithPrecisionAndGroupSeparatorAndPrefixAsSign(balance, _usdAssetProvider.UsdAsset.DisplayName, _usdAssetProvider.UsdAsset.Info.Digits);
    }

    private bool IsReadyToCalculateDepositRelatedValue()
    {
        // CanExchange is checked in addition to the exchanger existing, so a freshly created
        // exchanger still yields empty strings until it reports that it can convert.
        return _systemReadyMonitor.IsReady && _depositAssetProvider.IsReady && _deferExchanger != null && _deferExchanger.CanExchange;
    }

    private void OnCurrentCultureChanged()
    {
        // Culture changes re-announce CurrentCulture without changing its value, which prompts
        // bound views to read it again.
        RaisePropertyChanged("CurrentCulture");
    }

    private void RefreshBalanceAndCalculatedProperties()
    {
        RefreshBalance();
        // Used when system readiness flips. Unlike OnDeferExchangerChanged, this also refreshes
        // the two sign fields, which depend only on the ready monitor.
        RefreshCalculatedProperties();
    }

    private void RefreshBalance()
    {
        _balance.Refresh();
    }

    private void OnAccountCalculatedInfoProviderUpdated()
    {
        RefreshCalculatedProperties();
    }

    private void RefreshCalculatedProperties()
    {
        _equity.Refresh();
        _grossProfit.Refresh();
        _grossProfitSign.Refresh();
        _netProfit.Refresh();
        _netProfitSign.Refresh();
    }

    /// <inheritdoc />
    public void Dispose()
    {
        // Each handler is removed using a new delegate built from the same method; this works
        // because delegate equality compares the target and the method. The exchanger is then
        // released the same way RefreshExchanger releases it.
        _tradingAccountInfo.UpdatedEvent.RemoveListener(this);
        _currentCultureService.CurrentCultureChanged -= new Action(OnCurrentCultureChanged);
        _systemReadyMonitor.IsReadyChanged -= new Action(RefreshBalanceAndCalculatedProperties);
        _accountCalculatedInfoProvider.Updated -= new Action(OnAccountCalculatedInfoProviderUpdated);
        _depositAssetProvider.IsReadyChanged -= new Action(OnDepositAssetIsReadyChanged);
        _usdAssetProvider.IsReadyChanged -= new Action(RefreshExchanger);
        _deferExchanger?.ChangedEvent.RemoveListener(this);
        _deferExchanger?.Dispose();
        _deferExchanger = null;
    }
}
