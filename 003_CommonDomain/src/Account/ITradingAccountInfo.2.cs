/*
 * Read-only view of one trading account: identity, balance and leverage, risk and margin settings,
 * bonuses, personal details, traded volumes and commissions. Changes are announced through the
 * inherited update interfaces and through dedicated events, one of which takes listener objects
 * instead of delegates.
 */
using Common.Domain.Application.Events;
using Common.Domain.Equality;
using Common.Domain.Repositories.Countries;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using System;
using System.Collections.Generic;

namespace Common.Domain.Account
{
    public interface ITradingAccountInfo : INotifyUpdated, INotifyUpdatedEvent
    {
        /// <summary>
        /// These events carry no data, so handlers must read the changed property again themselves.
        /// </summary>
        event Action PartnerStatusChanged;

        event Action LoginChanged;

        /// <summary>
        /// Passes the account along with a decimal, so one handler can serve several accounts.
        /// </summary>
        event Action<ITradingAccountInfo, decimal> LeverageChanged;

        /// <summary>
        /// Listener objects receive AccessRightsChanged or IsLimitedRiskChanged, matching the
        /// AccessRights and IsLimitedRisk properties.
        /// </summary>
        IEvent<ITradingAccountInfoAccessRightsAndRiskListener> AccessRightsOrRiskChanged { get; }

        long Id { get; }

        long Login { get; }

        decimal Balance { get; }

        decimal Leverage { get; }

        bool IsLimitedRisk { get; }

        TraderAccessRights AccessRights { get; }

        decimal? BonusFromBroker { get; }
        decimal? BonusFromPartner { get; }
        decimal BonusConversionRate { get; }
        BonusConversionType BonusConversionType { get; }

        TotalMarginCalculationType TotalMarginCalculationType { get; }

        LimitedRiskMarginCalculationStrategy LimitedRiskMarginCalculationStrategy { get; }

        string EnvironmentName { get; }

        EnvironmentType Type { get; }

        AccountType TraderAccountType { get; }

        bool IsPartner { get; }
        string FirstName { get; }
        string LastName { get; }
        string Address { get; }
        string City { get; }
        ICountry Country { get; }
        string Email { get; }
        string Phone { get; }
        string ZipCode { get; }
        decimal MarginStopoutLevel { get; }
        bool IsPhoneTrading { get; }
        bool AreStatementsSendByEmail { get; }
        long CurrentTradedVolume { get; }
        long PreviousTradedVolume { get; }
        IEnumerable<DynamicCommission> DynamicCommissions { get; }

        bool IsSwapFree { get; }
        DateTime RegistrationDate { get; }

        /// <summary>
        /// The only setter on this interface; it pairs with DynamicCommissions.
        /// </summary>
        void SetDynamicCommission(IEnumerable<DynamicCommission> dynamicCommissions);

        bool IsDealingDesk { get; }

        decimal? MaxLeverage { get; }

        long PriceStreamId { get; }

        long GroupId { get; }

        /// <summary>
        /// Nullable, so check it before calling ILegalEntitiesRepository.LoadByIdAsync, which takes
        /// a plain long.
        /// </summary>
        long? LegalEntityId { get; }

        bool IsFakeSpreadBetting { get; }

        /// <summary>
        /// The Obsolete attribute points callers to IDepositAssetProvider, which adds ready events
        /// around DepositAsset.
        /// </summary>
        [Obsolete("Use IDepositAssetProvider")]
        IAsset GetDepositAssetOrNull();
    }
}
