/*
 * Stores margin calls and reads back a stored value by email alert type, returning a nullable
 * decimal.
 */
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;

namespace Common.Infrastructure.Server.Connection.CId.Alerts;

public interface ICIdMarginCallPersistenceService
{
    void PersistMarginCall(CIdMarginCall marginCall);
    decimal? TryGetValueByMarginCallType(EmailAlertType emailAlertType);
}
