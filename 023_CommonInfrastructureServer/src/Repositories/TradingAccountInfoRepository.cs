/*
 * Keeps one shared TradingAccountInfo up to date from server messages and from the deposit-asset
 * provider. The constructor registers protobuf callbacks and provider events. It sends the group,
 * account and traded-volume requests at once if the communicator is already ready, and again after
 * every authentication. Each handler copies its message's fields into the shared object and raises
 * its Updated event. IsReady is set only after an account response, a group response and an
 * authentication response have all arrived since the last time it was set. Dispose undoes the
 * registrations.
 */
using System;
using System.Linq;
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Connection;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Countries;
using Common.Domain.Symbols;
using Common.Infrastructure.Connection.CreateAccount.Factories;
using Common.Infrastructure.Server.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Core.Framework.Extension.Time;
using Core.Connection.Protobuf.Server.Extensions;
using Core.Connection.Protobuf.Common.Extensions;

namespace Common.Infrastructure.Server.Repositories
{
  /// <summary>
  /// Exported as a single shared instance, resolvable both through ITradingAccountInfoRepository
  /// and through the concrete type.
  /// </summary>
  [Export(InstanceKind.Single, typeof(ITradingAccountInfoRepository), typeof(TradingAccountInfoRepository))]
  public class TradingAccountInfoRepository : RepositoryBase, ITradingAccountInfoRepository
  {
    private readonly BalanceVersion.IBalanceVersionProvider _balanceVersionProvider;
    private readonly ICountryRepository _countryRepository;
    private readonly global::Common.Infrastructure.Server.Repositories.Assets.IManagedDepositAssetProvider _depositAssetProvider;
    private readonly IEnvironmentTypeDetectionService _environmentTypeDetectionService;
    private readonly IPrivateCancellationToken _privateCancellationToken;
    private readonly IServerCommunicator _serverCommunicator;
    /// <summary>
    /// The one TradingAccountInfo that every handler mutates and the property hands out; it is
    /// created once and never replaced.
    /// </summary>
    private readonly TradingAccountInfo _tradingAccountInfo;
    /// <summary>
    /// Readiness flags: each is set by its own handler and all three are cleared together in
    /// CheckForReady.
    /// </summary>
    private bool _hasAccountGroupResponse;
    private bool _hasAccountResponse;
    private bool _hasAuthenticateResponse;

    public TradingAccountInfoRepository(IServerCommunicator serverCommunicator,
                                        BalanceVersion.IBalanceVersionProvider balanceVersionProvider,
                                        ICountryRepository countryRepository,
                                        global::Common.Infrastructure.Server.Repositories.Assets.IManagedDepositAssetProvider depositAssetProvider,
                                        IEnvironmentTypeDetectionService environmentTypeDetectionService,
                                        IPrivateCancellationTokenFactory cancellationTokenFactory)
      : base(serverCommunicator)
    {
      _serverCommunicator = serverCommunicator;
      _balanceVersionProvider = balanceVersionProvider;
      _countryRepository = countryRepository;
      _depositAssetProvider = depositAssetProvider;
      _environmentTypeDetectionService = environmentTypeDetectionService;
      // Cancelled in Dispose.
      _privateCancellationToken = cancellationTokenFactory.Create();

      // Callbacks are registered before any request is sent below, so the responses to those
      // requests have a handler.
      _serverCommunicator.RegisterCallback<Core.Connection.Protobuf.Server.Common.ProtoReadyGroupRes>(OnAccountGroupReceived);
      _serverCommunicator.RegisterCallback<Core.Connection.Protobuf.Server.Common.ProtoReadyAccountRes>(OnAccountResponseReceived);
      _serverCommunicator.RegisterCallback<Core.Connection.Protobuf.Server.Common.ProtoExecutionEvent>(OnProtoExecutionEventEventReceived);
      _serverCommunicator.RegisterCallback<global::Core.Connection.Protobuf.Server.Common.ProtoTraderAuthRes>(OnAuthenticateResponseReceived);
      _serverCommunicator.RegisterCallback<global::Core.Connection.Protobuf.Server.Common.ProtoTraderAuthTokenRes>(OnProtoTraderAuthTokenResReceived);
      _serverCommunicator.RegisterCallback<global::Core.Connection.Protobuf.Server.Common.ProtoTraderUpdatedEvent>(OnTraderUpdated);
      _serverCommunicator.RegisterCallback<global::Core.Connection.Protobuf.Server.Common.ProtoTraderTradedVolumesRes>(OnTradedVolumeReceived);

      _depositAssetProvider.Ready += OnDepositAssetReady;
      _depositAssetProvider.NotReady += OnDepositAssetNotReady;

      _tradingAccountInfo = new TradingAccountInfo();

      // If the communicator is not ready yet, the requests go out later from OnAuthenticated
      // instead.
      if (_serverCommunicator.IsReady)
        SendRequests();
    }

    public ITradingAccountInfo TradingAccountInfo
    {
      get
      {
        // Callers must read the account info on the main thread.
        ThreadAssert.IsMain();
        return _tradingAccountInfo;
      }
    }

    /// <summary>
    /// Only the group and account responses count toward readiness; the traded-volume response just
    /// fills two fields.
    /// </summary>
    private void SendRequests()
    {
      _serverCommunicator.SendRequest(new ProtoReadyGroupReq());
      _serverCommunicator.SendRequest(new ProtoReadyAccountReq());
      _serverCommunicator.SendRequest(new ProtoTraderTradedVolumesReq());
    }

    /// <summary>
    /// Clears the deposit asset while the provider has none to offer, so consumers don't keep a
    /// stale asset.
    /// </summary>
    private void OnDepositAssetNotReady()
    {
      _tradingAccountInfo.SetDepositAsset(null);
      _tradingAccountInfo.RaiseUpdated();
    }

    private void OnDepositAssetReady()
    {
      _tradingAccountInfo.SetDepositAsset(_depositAssetProvider.DepositAsset);
      _tradingAccountInfo.RaiseUpdated();
    }

    /// <summary>
    /// Requests are re-sent on every authentication, which starts a new round toward readiness.
    /// </summary>
    protected override void OnAuthenticated()
    {
      base.OnAuthenticated();
      SendRequests();
    }

    private void OnTradedVolumeReceived(global::Core.Connection.Protobuf.Server.Common.ProtoTraderTradedVolumesRes response, string cmdId)
    {
      _tradingAccountInfo.CurrentTradedVolume = response.CurrentVolume;
      _tradingAccountInfo.PreviousTradedVolume = response.PreviousVolume;
      _tradingAccountInfo.RaiseUpdated();
    }


    /// <summary>
    /// The auth-token path always records IsPhoneTrading as false; only the full auth response
    /// takes it from TemporaryPassword.
    /// </summary>
    private void OnProtoTraderAuthTokenResReceived(global::Core.Connection.Protobuf.Server.Common.ProtoTraderAuthTokenRes proto, string cmdId)
    {
      UpdateEnvironmentAndPhoneTrading(proto.Environment, false);
    }

    /// <summary>
    /// Applies the same mapping as the account response but leaves the readiness flags alone.
    /// </summary>
    private void OnTraderUpdated(global::Core.Connection.Protobuf.Server.Common.ProtoTraderUpdatedEvent proto, string cmdId)
    {
      UpdateAccountInfoFromProtoTraderAsync(proto.Trader);
    }

    private void OnAuthenticateResponseReceived(global::Core.Connection.Protobuf.Server.Common.ProtoTraderAuthRes protoTraderAuthRes, string cmdId)
    {
      UpdateEnvironmentAndPhoneTrading(protoTraderAuthRes.Environment, protoTraderAuthRes.TemporaryPassword);
    }

    /// <summary>
    /// Either auth response satisfies the authentication part of readiness. The account type is
    /// derived from the environment name by the detection service.
    /// </summary>
    private void UpdateEnvironmentAndPhoneTrading(string environmentName, bool isPhoneTrading)
    {
      _tradingAccountInfo.EnvironmentName = environmentName;
      _tradingAccountInfo.IsPhoneTrading = isPhoneTrading;
      _tradingAccountInfo.Type = _environmentTypeDetectionService.Detect(environmentName);
      _tradingAccountInfo.RaiseUpdated();

      _hasAuthenticateResponse = true;
      CheckForReady();
    }

    /// <summary>
    /// If an OperationCanceledException escapes the mapping, it is swallowed before the account
    /// flag is set, so readiness is not reached from this response.
    /// </summary>
    private void OnAccountResponseReceived(global::Core.Connection.Protobuf.Server.Common.ProtoReadyAccountRes protoReadyAccountRes, string cmdId)
    {
      try
      {
        var protoTrader = protoReadyAccountRes.Trader;
        UpdateAccountInfoFromProtoTraderAsync(protoTrader);

        _hasAccountResponse = true;
        CheckForReady();
      }
      catch (OperationCanceledException)
      { }
    }

    /// <summary>
    /// Maps every ProtoTrader field onto the shared object synchronously and raises Updated once at
    /// the end. It is used both for the account response and for trader-updated events.
    /// </summary>
    private void UpdateAccountInfoFromProtoTraderAsync(global::Core.Connection.Protobuf.Server.Common.ProtoTrader protoTrader)
    {
      _tradingAccountInfo.Id = protoTrader.TraderId;
      _tradingAccountInfo.IsPartner = protoTrader.IntroducingBroker;
      _tradingAccountInfo.Leverage = protoTrader.LeverageInCents.ToMoneyFromCents();
      // The ShouldSerialize check tells whether the optional field was sent; if it was not,
      // MaxLeverage becomes null rather than zero.
      _tradingAccountInfo.MaxLeverage = protoTrader.ShouldSerializeMaxLeverage() ? (decimal?)protoTrader.MaxLeverage.ToMoneyFromCents() : null;
      _tradingAccountInfo.TraderAccountType = protoTrader.AccountType.ToDomain();
      _tradingAccountInfo.FirstName = protoTrader.Name;
      _tradingAccountInfo.LastName = protoTrader.LastName;
      _tradingAccountInfo.Address = protoTrader.Address;
      _tradingAccountInfo.City = protoTrader.City;
      // The bonus amounts are converted only when their optional fields are present.
      _tradingAccountInfo.BonusFromPartner = protoTrader.ToMoneyWithPrecisionIfSpecified(protoTrader.IbBonus, protoTrader.ShouldSerializeIbBonus());
      _tradingAccountInfo.BonusFromBroker = protoTrader.ToMoneyWithPrecisionIfSpecified(protoTrader.ManagerBonus, protoTrader.ShouldSerializeManagerBonus());
      _tradingAccountInfo.Country = _countryRepository.GetCountryById(protoTrader.CountryId);
      _tradingAccountInfo.RegistrationDate = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoTrader.RegistrationTimestamp);
      _tradingAccountInfo.Email = protoTrader.Email;
      _tradingAccountInfo.Phone = protoTrader.Phone;
      _tradingAccountInfo.ZipCode = protoTrader.ZipCode;
      _tradingAccountInfo.Login = protoTrader.Login;
      _tradingAccountInfo.GroupId = protoTrader.GroupId;
      _tradingAccountInfo.AreStatementsSendByEmail = protoTrader.SendOwnStatement;
      _tradingAccountInfo.AccessRights = protoTrader.AccessRights.ToDomainAccessRights();
      _tradingAccountInfo.IsSwapFree = protoTrader.SwapFree;
      _tradingAccountInfo.TotalMarginCalculationType = protoTrader.TotalMarginCalculationType.ToDomain();
      _tradingAccountInfo.LimitedRiskMarginCalculationStrategy = protoTrader.LimitedRiskMarginCalculationStrategy.ToDomain();
      var balance = protoTrader.ToMoneyWithPrecision(protoTrader.Balance);
      // The balance is stored together with the version the server sent with it.
      _tradingAccountInfo.SetBalance(balance, protoTrader.BalanceVersion);

      _tradingAccountInfo.IsLimitedRisk = protoTrader.IsLimitedRisk;

      // Passing the id to the provider can make it raise Ready or NotReady, which updates the
      // deposit asset through the handlers above.
      _depositAssetProvider.SetDepositAssetId(protoTrader.DepositAssetId);

      _tradingAccountInfo.RaiseUpdated();
    }

    /// <summary>
    /// Maps the group settings and counts toward readiness.
    /// </summary>
    private void OnAccountGroupReceived(global::Core.Connection.Protobuf.Server.Common.ProtoReadyGroupRes response, string cmdId)
    {
      var protoGroup = response.Group;

      // The flag decides both which rate field is read and which conversion type is recorded.
      if (protoGroup.BonusConvertLots)
      {
        _tradingAccountInfo.BonusConversionRate = protoGroup.BonusConversionRateLots.ToMoneyFromCents();
        _tradingAccountInfo.BonusConversionType = BonusConversionType.Lots;
      }
      else
      {
        _tradingAccountInfo.BonusConversionRate = protoGroup.BonusConversionRate.ToMoneyFromCents();
        _tradingAccountInfo.BonusConversionType = BonusConversionType.UsdVolume;
      }
      // Each server tier becomes a DynamicCommission pair of monthly volume and discount.
      _tradingAccountInfo.SetDynamicCommission(
        protoGroup.DynamicCommission.Select(dynamicCommission =>
        {
          var monthlyVolume = dynamicCommission.MonthlyVolume.ToMoneyFromCents();
          var discount = dynamicCommission.Discount.ToMoneyFromCents();
          return new DynamicCommission(monthlyVolume, discount);
        }));
      // The stop-out fraction is scaled to a percentage and rounded to two places; for example 0.5
      // becomes 50. The rounding happens on the double, before the cast to decimal.
      _tradingAccountInfo.MarginStopoutLevel = (decimal)Math.Round(protoGroup.MarginStopout * 100, 2);
      _tradingAccountInfo.IsDealingDesk = protoGroup.IsDealingDesk;
      _tradingAccountInfo.PriceStreamId = protoGroup.PriceStreamId;
      // LegalEntityId is only taken when the optional field was sent.
      _tradingAccountInfo.LegalEntityId = protoGroup.LegalEntityId.ToLongIfSpecified(protoGroup.ShouldSerializeLegalEntityId());
      _tradingAccountInfo.IsFakeSpreadBetting = protoGroup.IsFakeSpreadBetting;

      _tradingAccountInfo.RaiseUpdated();

      _hasAccountGroupResponse = true;
      CheckForReady();
    }

    /// <summary>
    /// IsReady is set only when all three flags are true. Resetting the flags first means the next
    /// full round of responses sets IsReady again.
    /// </summary>
    private void CheckForReady()
    {
      if (_hasAccountResponse && _hasAccountGroupResponse && _hasAuthenticateResponse)
      {
        _hasAccountResponse = false;
        _hasAccountGroupResponse = false;
        _hasAuthenticateResponse = false;

        IsReady = true;
      }
    }

    /// <summary>
    /// Execution events carry optional parts. Deposits and withdrawals, and deals that close a
    /// position, bring a new balance whose version comes from the balance version provider. Bonus
    /// deposits and withdrawals overwrite both bonus amounts.
    /// </summary>
    private void OnProtoExecutionEventEventReceived(Core.Connection.Protobuf.Server.Common.ProtoExecutionEvent protoExecutionEvent, string cmdId)
    {
      var protoDepositWithdraw = protoExecutionEvent.DepositWithdraw;
      if (protoDepositWithdraw != null)
        _tradingAccountInfo.UpdateBalance(protoDepositWithdraw.ToMoneyWithPrecision(protoDepositWithdraw.Balance), _balanceVersionProvider.GetBalanceVersion(protoDepositWithdraw));

      var protoDeal = protoExecutionEvent.Deal;
      // Only deals with close-position details carry a balance; other deals change nothing here.
      if (protoDeal?.ClosePositionDetail != null)
      {
        var details = protoDeal.ClosePositionDetail;
        _tradingAccountInfo.UpdateBalance(details.ToMoneyWithPrecision(details.Balance), _balanceVersionProvider.GetBalanceVersion(details));
      }

      var protoBonusDepositWithdraw = protoExecutionEvent.BonusDepositWithdraw;
      if (protoBonusDepositWithdraw != null)
      {
        _tradingAccountInfo.BonusFromBroker = protoBonusDepositWithdraw.ToMoneyWithPrecision(protoBonusDepositWithdraw.ManagerBonus);
        _tradingAccountInfo.BonusFromPartner = protoBonusDepositWithdraw.ToMoneyWithPrecision(protoBonusDepositWithdraw.IbBonus);
        _tradingAccountInfo.RaiseUpdated();
      }
    }

    public override void Dispose()
    {
      // Cancels the token first, then unregisters every callback added in the constructor and
      // detaches from the provider before the base is disposed.
      _privateCancellationToken.TryCancel();

      Communicator.UnregisterCallback<Core.Connection.Protobuf.Server.Common.ProtoReadyGroupRes>(OnAccountGroupReceived);
      Communicator.UnregisterCallback<Core.Connection.Protobuf.Server.Common.ProtoReadyAccountRes>(OnAccountResponseReceived);
      Communicator.UnregisterCallback<Core.Connection.Protobuf.Server.Common.ProtoExecutionEvent>(OnProtoExecutionEventEventReceived);
      Communicator.UnregisterCallback<Core.Connection.Protobuf.Server.Common.ProtoTraderAuthRes>(OnAuthenticateResponseReceived);
      Communicator.UnregisterCallback<Core.Connection.Protobuf.Server.Common.ProtoTraderAuthTokenRes>(OnProtoTraderAuthTokenResReceived);
      Communicator.UnregisterCallback<Core.Connection.Protobuf.Server.Common.ProtoTraderUpdatedEvent>(OnTraderUpdated);
      Communicator.UnregisterCallback<Core.Connection.Protobuf.Server.Common.ProtoTraderTradedVolumesRes>(OnTradedVolumeReceived);

      _depositAssetProvider.Ready -= OnDepositAssetReady;
      _depositAssetProvider.NotReady -= OnDepositAssetNotReady;

      base.Dispose();
    }
  }
}
