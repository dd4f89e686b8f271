/*
 * Reports whether connecting is allowed and raises AllowanceChanged when that may change.
 */
using System;

namespace Common.Infrastructure.Connection.Connections
{
    public interface IConnectionAllowanceService
    {
        bool IsConnectionAllowed { get; }
        event Action AllowanceChanged;
    }
}
