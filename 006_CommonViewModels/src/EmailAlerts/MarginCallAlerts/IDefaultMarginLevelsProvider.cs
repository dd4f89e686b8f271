/*
 * Supplies the default margin alert levels and a restricted margin level as decimals.
 */
using System.Collections.Generic;

namespace Common.ViewModels.EmailAlerts.MarginCallAlerts
{
    public interface IDefaultMarginLevelsProvider
    {
        IEnumerable<decimal> DefaultMarginLevels { get; }
        decimal RestrictedMarginLevel { get; }
    }
}
