/*
 * Maps an integer index to a margin call alert's name, default level and EmailAlertType;
 * GetAllowedIndexes lists the indexes to pass to the other three methods.
 */
using System.Collections.Generic;
using Common.Domain.CId.Account;

namespace Common.Domain.CId.EmailAlerts
{
    public interface IMarginCallAlertLevelsProvider
    {
        string GetNameByIndex(int index);
        decimal GetDefaultLevelByIndex(int index);
        IEnumerable<int> GetAllowedIndexes();
        EmailAlertType GetEmailAlertTypeByIndex(int index);
    }
}
