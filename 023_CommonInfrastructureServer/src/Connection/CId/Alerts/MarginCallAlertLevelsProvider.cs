/*
 * Maps the margin call indexes 1, 2 and 3 to a name, a default level and an email alert type. For
 * example, index 2 gives "MC_2", a level of 100 and alert type value 62.
 */
using Core.Container.Attributes;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;

namespace Common.Infrastructure.Server.Connection.CId.Alerts;

[Export(InstanceKind.Single, typeof(IMarginCallAlertLevelsProvider))]

public class MarginCallAlertLevelsProvider : IMarginCallAlertLevelsProvider
{
    private static readonly Dictionary<int, decimal> _defaultLevelByIndex = new()
    {
        { 1, 500 },
        { 2, 100 },
        { 3, 50 }
    };

    public string GetNameByIndex(int index) => string.Format("MC_{0}", index);
    /// <summary>
    /// Any index other than 1, 2 or 3 throws KeyNotFoundException.
    /// </summary>
    public decimal GetDefaultLevelByIndex(int index) => _defaultLevelByIndex[index];
    public IEnumerable<int> GetAllowedIndexes() => _defaultLevelByIndex.Keys;

    /// <summary>
    /// There is no range check here, so index 4 would cast to 64.
    /// </summary>
    public EmailAlertType GetEmailAlertTypeByIndex(int index) => (EmailAlertType)(index + 60);
}
