/*
 * Holds the state of the current trading account: balance, bonus settings, leverage, personal
 * details, access rights, margin settings, identifiers and environment, with change notifications.
 * Most members are settable so that a loader can fill them in. Balance is read-only here and
 * changes only through UpdateBalance, which takes a version. Change signals come at two levels:
 * specific events for partner status, login and leverage, a listener event for access rights or
 * limited risk, and a general update signal that RaiseUpdated fires.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Events;
using Common.Domain.Equality;
using Common.Domain.Listeners;
using Common.Domain.Repositories.Countries;
using Common.Domain.Symbols;
using Common.Domain.Traders;

namespace Common.Domain.Account
{
public interface ITradingAccountInfo : INotifyUpdated, INotifyUpdatedEvent
{
    decimal Balance { get; }
    decimal? BonusFromBroker { get; set; }
    decimal? BonusFromPartner { get; set; }
    decimal BonusConversionRate { get; set; }
    BonusConversionType BonusConversionType { get; set; }
    AccountType TraderAccountType { get; set; }
    bool IsLimitedRisk { get; set; }
    decimal Leverage { get; set; }
    decimal? MaxLeverage { get; set; }
    string FirstName { get; set; }
    string LastName { get; set; }
    string Address { get; set; }
    string City { get; set; }
    ICountry Country { get; set; }
    string Email { get; set; }
    string Phone { get; set; }
    string ZipCode { get; set; }
    long Login { get; set; }
    bool IsPhoneTrading { get; set; }
    bool AreStatementsSendByEmail { get; set; }
    long CurrentTradedVolume { get; set; }
    long PreviousTradedVolume { get; set; }
    decimal MarginStopoutLevel { get; set; }
    bool IsFakeSpreadBetting { get; set; }
    bool IsPartner { get; set; }
    DateTime RegistrationDate { get; set; }
    TraderAccessRights AccessRights { get; set; }
    TotalMarginCalculationType TotalMarginCalculationType { get; set; }
    LimitedRiskMarginCalculationStrategy LimitedRiskMarginCalculationStrategy { get; set; }
    bool IsSwapFree { get; set; }
    long GroupId { get; set; }
    long? LegalEntityId { get; set; }
    long PriceStreamId { get; set; }
    long Id { get; set; }

    event Action PartnerStatusChanged;
    event Action LoginChanged;
    event Action<ITradingAccountInfo, decimal> LeverageChanged;

    void SetDepositAsset(IAsset depositAsset);
    /// <summary>
    /// Returns whatever SetDepositAsset stored.
    /// </summary>
    [Obsolete("Use IDepositAssetProvider")]
    IAsset GetDepositAssetOrNull();
    string EnvironmentName { get; set; }
    EnvironmentType Type { get; set; }
    IEnumerable<DynamicCommission> DynamicCommissions { get; }
    bool IsDealingDesk { get; set; }

    IEvent<IUpdatedEventListener> UpdatedEvent { get; }

    void SetDynamicCommission(IEnumerable<DynamicCommission> dynamicCommissions);
    IEvent<ITradingAccountInfoAccessRightsAndRiskListener> AccessRightsOrRiskChanged { get; }
    /// <summary>
    /// The version lets an older balance update be dropped, so it cannot overwrite a newer one.
    /// </summary>
    void UpdateBalance(decimal value, long version);
    void RaiseUpdated();
}
}
