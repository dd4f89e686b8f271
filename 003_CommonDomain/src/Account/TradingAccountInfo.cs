/*
 * Mutable store for the current trading account's details, filled in through setters and watched
 * through events. The setters for limited risk, leverage, partner status, Id and access rights
 * compare the new value with the old one and notify only on a real change. Limited-risk and
 * access-rights changes go to AccessRightsOrRiskChanged listeners, and the others go to plain
 * events. The balance is guarded by a version number, and every accepted balance change ends in
 * RaiseUpdated. Several getters assert that they run on the main thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Common.Domain.Application.Events;
using Common.Domain.Equality;
using Common.Domain.Listeners;
using Common.Domain.Performance;
using Common.Domain.Repositories.Countries;
using Common.Domain.Symbols;
using Common.Domain.Traders;

namespace Common.Domain.Account
{
public class TradingAccountInfo : ITradingAccountInfo, INotifyUpdated
{
    /// <summary>
    /// Its listeners hear either IsLimitedRiskChanged or AccessRightsChanged; this class sends no
    /// other notifications through it.
    /// </summary>
    private readonly Event<ITradingAccountInfoAccessRightsAndRiskListener> _accessRightsOrRiskChanged = new Event<ITradingAccountInfoAccessRightsAndRiskListener>();
    private readonly List<DynamicCommission> _dynamicCommissions;
    private readonly Event<IUpdatedEventListener> _updatedEvent = new Event<IUpdatedEventListener>();
    private readonly EventWithPerformanceAssert _updatedEventWithPerformanceAssert = new EventWithPerformanceAssert("AccountInfo.Updated");

    private TraderAccessRights _accessRights;
    /// <summary>
    /// Version of the last applied balance. It starts at zero, so a first update with version 0 or
    /// higher is applied and a negative version is dropped.
    /// </summary>
    private long _balanceVersion;
    private IAsset _depositAsset;
    private long _groupId;
    private bool _isLimitedRisk;
    private bool _isPartner;
    private bool _isSwapFree;
    private long? _legalEntityId;
    private decimal _leverage;
    private long _priceStreamId;
    private long _traderId;

    public TradingAccountInfo()
    {
        _dynamicCommissions = new List<DynamicCommission>();
    }

    public decimal Balance { get; private set; }

    public event Action Updated
    {
        // Subscribers attach to the wrapper event, which RaiseUpdated fires after the UpdatedEvent
        // listeners.
        add { _updatedEventWithPerformanceAssert.Event += value; }
        remove { _updatedEventWithPerformanceAssert.Event -= value;}
    }

    public decimal? BonusFromBroker { get; set; }
    public decimal? BonusFromPartner { get; set; }
    public decimal BonusConversionRate { get; set; }
    public BonusConversionType BonusConversionType { get; set; }
    public AccountType TraderAccountType { get; set; }

    public bool IsSwapFree
    {
        get
        {
            // Only the getter checks for the main thread; the setter does no thread check.
            ThreadAssert.IsMain();
            return _isSwapFree;
        }
        set { _isSwapFree = value; }
    }

    public bool IsLimitedRisk
    {
        get { return _isLimitedRisk; }
        set
        {
            // Returning early on an unchanged value means setting true twice notifies listeners
            // only once.
            if (_isLimitedRisk == value)
                return;

            _isLimitedRisk = value;
            _accessRightsOrRiskChanged.ForEachListener(listen => listen.IsLimitedRiskChanged());
        }
    }

    public decimal Leverage
    {
        get
        {
            return _leverage;
        }
        set
        {
            if (_leverage == value)
                return;

            _leverage = value;
            // Passes this instance and the new value, so a handler does not need to read Leverage
            // back.
            LeverageChanged.Raise(this, value);
        }
    }

    public decimal? MaxLeverage { get; set; }
    
    public long GroupId
    {
        get
        {
            ThreadAssert.IsMain();
            return _groupId;
        }
        set { _groupId = value; }
    }

    public long? LegalEntityId
    {
        get
        {
            ThreadAssert.IsMain();
            return _legalEntityId;
        }
        set { _legalEntityId = value; }
    }

    public event Action PartnerStatusChanged;
    public event Action LoginChanged;
    public event Action<ITradingAccountInfo, decimal> LeverageChanged;

    public String FirstName { get; set; }
    public String LastName { get; set; }
    public String Address { get; set; }
    public String City { get; set; }
    public ICountry Country { get; set; }
    public String Email { get; set; }
    public String Phone { get; set; }
    public String ZipCode { get; set; }
    public long Login { get; set; }
    public bool IsPhoneTrading { get; set; }
    public bool AreStatementsSendByEmail { get; set; }
    public long CurrentTradedVolume { get; set; }
    public long PreviousTradedVolume { get; set; }
    public decimal MarginStopoutLevel { get; set; }
    public bool IsFakeSpreadBetting { get; set; }

    public bool IsPartner
    {
        get { return _isPartner; }
        set
        {
            if (_isPartner == value)
                return;

            _isPartner = value;
            PartnerStatusChanged.Raise();
        }
    }
    public DateTime RegistrationDate { get; set; }

    public long PriceStreamId
    {
        get
        {
            ThreadAssert.IsMain();
            return _priceStreamId;
        }
        set { _priceStreamId = value; }
    }

    public long Id
    {
        get
        {
            ThreadAssert.IsMain();
            return _traderId;
        }
        set
        {
            // LoginChanged is raised here, when Id changes; setting the Login property raises no
            // event.
            long previousLogin = _traderId;
            _traderId = value;
            if (_traderId != previousLogin)
                LoginChanged.Raise();
        }
    }

    public TraderAccessRights AccessRights
    {
        get { return _accessRights; }
        set
        {
            if (_accessRights == value)
                return;

            _accessRights = value;
            // Goes to the same listener set as limited-risk changes, through a different callback.
            _accessRightsOrRiskChanged.ForEachListener(listen => listen.AccessRightsChanged());
        }
    }

    public TotalMarginCalculationType TotalMarginCalculationType { get; set; }
    public LimitedRiskMarginCalculationStrategy LimitedRiskMarginCalculationStrategy { get; set; }

    public void SetDepositAsset(IAsset depositAsset)
    {
        _depositAsset = depositAsset;
    }

    /// <summary>
    /// Null until SetDepositAsset has been called.
    /// </summary>
    public IAsset GetDepositAssetOrNull()
    {
        return _depositAsset;
    }

    public string EnvironmentName { get; set; }
    public EnvironmentType Type { get; set; }
    public IEnumerable<DynamicCommission> DynamicCommissions
    {
        get { return _dynamicCommissions; }
    }

    public bool IsDealingDesk { get; set; }

    public IEvent<IUpdatedEventListener> UpdatedEvent
    {
        get { return _updatedEvent; }
    }

    public void SetDynamicCommission(IEnumerable<DynamicCommission> dynamicCommissions)
    {
        // Clearing first means each call replaces the whole set instead of adding to it. Entries
        // are stored in ascending order of Money, so amounts 500, 100 and 250 are kept as 100,
        // 250, 500.
        _dynamicCommissions.Clear();
        _dynamicCommissions.AddRange(dynamicCommissions.OrderBy(x => x.Money));
    }

    public IEvent<ITradingAccountInfoAccessRightsAndRiskListener> AccessRightsOrRiskChanged
    {
        get { return _accessRightsOrRiskChanged; }
    }

    public void UpdateBalance(decimal value, long version)
    {
        // Only an older version is dropped; an equal or newer one is applied. With stored version
        // 5, version 4 is ignored, while 5 or 6 sets the balance and raises updates.
        if (_balanceVersion > version)
            return;

        SetBalance(value, version);
    }

    /// <summary>
    /// UpdatedEvent listeners run before subscribers to the Updated event.
    /// </summary>
    public void RaiseUpdated()
    {
        _updatedEvent.ForEachListener(l => l.OnUpdated());
        _updatedEventWithPerformanceAssert.Raise();
    }

    /// <summary>
    /// Unlike UpdateBalance, it does no version check. It stores whatever version it receives, even
    /// a lower one, and then raises updates.
    /// </summary>
    public void SetBalance(decimal value, long version)
    {
        _balanceVersion = version;
        Balance = value;
        RaiseUpdated();
    }
}
}
