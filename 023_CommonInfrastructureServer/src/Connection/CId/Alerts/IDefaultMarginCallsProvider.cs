/*
 * Given the existing margin calls, yields the ones missing from them. It also reports extended
 * ready status.
 */
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.CId.EmailAlerts;

namespace Common.Infrastructure.Server.Connection.CId.Alerts;

public interface IDefaultMarginCallsProvider : IReadyStatusProviderExtended
{
    IEnumerable<CIdMarginCall> GetMissingMarginCalls(IEnumerable<CIdMarginCall> marginCalls);
}
