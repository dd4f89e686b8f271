/*
 * Supplies default margin call entries for any of three alert types missing from a given list. A
 * missing type gets a persisted threshold for that type when one exists. Otherwise it falls back
 * to the highest default margin level, the restricted margin level or the account's stop-out
 * level, depending on the type.
 */
using Core.Container.Attributes;
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;
using Common.ViewModels.EmailAlerts.MarginCallAlerts;

namespace Common.Infrastructure.Server.Connection.CId.Alerts;

[Export(InstanceKind.Single, typeof(IDefaultMarginCallsProvider))]
public class DefaultMarginCallsProvider : ReadyStatusWrapper, IDefaultMarginCallsProvider
{
    private readonly ITradingAccountInfo _tradingAccountInfo;
    private readonly ICIdMarginCallPersistenceService _cIdMarginCallPersistenceService;
    private readonly IDefaultMarginLevelsProvider _defaultMarginLevelsProvider;
    /// <summary>
    /// The order of this array sets the order in which missing defaults are yielded.
    /// </summary>
    private readonly EmailAlertType[] _marginLevelThresholds =
    {
            EmailAlertType.MarginLevelThreshold1,
            EmailAlertType.MarginLevelThreshold2,
            EmailAlertType.MarginCall
        };

    public DefaultMarginCallsProvider(IDefaultMarginLevelsProvider defaultMarginLevelsProvider, ITradingAccountInfoRepository tradingAccountInfoRepository, ICIdMarginCallPersistenceService cIdMarginCallPersistenceService) : base(tradingAccountInfoRepository)
    {
        _defaultMarginLevelsProvider = defaultMarginLevelsProvider;
        _cIdMarginCallPersistenceService = cIdMarginCallPersistenceService;

        // The account info is read once here, and every later stop-out lookup uses this instance.
        _tradingAccountInfo = tradingAccountInfoRepository.TradingAccountInfo;
    }

    /// <summary>
    /// This is a lazy iterator, so the input is read only when enumeration starts. For example, an
    /// input holding only a MarginCall entry yields MarginLevelThreshold1 and then
    /// MarginLevelThreshold2.
    /// </summary>
    public IEnumerable<CIdMarginCall> GetMissingMarginCalls(IEnumerable<CIdMarginCall> marginCalls)
    {
        EmailAlertType[] emailAlertTypes = marginCalls.Select(call => call.NotificationType).ToArray();

        foreach (EmailAlertType alertType in _marginLevelThresholds)
        {
            if (!emailAlertTypes.Contains(alertType))
                yield return CreateDefaultMarginCall(alertType);
        }
    }

    private CIdMarginCall CreateDefaultMarginCall(EmailAlertType emailAlertType)
    {
        switch (emailAlertType)
        {
            case EmailAlertType.MarginLevelThreshold1:
                // DefaultMarginLevels must not be empty, because Max throws on an empty sequence.
                return CreateDefaultMarginCall(emailAlertType, _defaultMarginLevelsProvider.DefaultMarginLevels.Max());
            case EmailAlertType.MarginLevelThreshold2:
                return CreateDefaultMarginCall(emailAlertType, _defaultMarginLevelsProvider.RestrictedMarginLevel);
            case EmailAlertType.MarginCall:
                return CreateDefaultMarginCall(emailAlertType, _tradingAccountInfo.MarginStopoutLevel);
            default:
                return UnknownEnumHelper.HandleUnknownEnumValue(emailAlertType,
                 CreateDefaultMarginCall(emailAlertType, _defaultMarginLevelsProvider.DefaultMarginLevels.Max()), nameof(DefaultMarginCallsProvider));
        }
    }

    private CIdMarginCall CreateDefaultMarginCall(EmailAlertType emailAlertType, decimal defaultMarginLevelThreshold)
    {
        decimal? threshold = _cIdMarginCallPersistenceService.TryGetValueByMarginCallType(emailAlertType);
        // A persisted threshold wins over the supplied default. The time is set to
        // DateTime.MinValue.
        return new CIdMarginCall(threshold ?? defaultMarginLevelThreshold, DateTime.MinValue, emailAlertType);
    }
}
