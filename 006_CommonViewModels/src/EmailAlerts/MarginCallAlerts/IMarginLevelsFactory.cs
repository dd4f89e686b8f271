/*
 * Builds margin levels one at a time or as the default set, and signals when the defaults change.
 */
using System;

namespace Common.ViewModels.EmailAlerts.MarginCallAlerts
{
    public interface IMarginLevelsFactory
    {
        MarginLevel Create(decimal level);
        MarginLevel[] CreateDefault();
        event Action DefaultLevelsChanged;
    }
}
