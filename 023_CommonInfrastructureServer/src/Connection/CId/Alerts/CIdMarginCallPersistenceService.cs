/*
 * Saves and reads margin-level thresholds per alert type through a shared memento, which other
 * code can persist. A saved value replaces any earlier one of the same type.
 */
using Core.Container.Attributes;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;

namespace Common.Infrastructure.Server.Connection.CId.Alerts
{
    [Export(InstanceKind.Single, typeof(ICIdMarginCallPersistenceService))]
    public class CIdMarginCallPersistenceService : ICIdMarginCallPersistenceService
    {
        private readonly CIdMarginCallValuesMemento _memento;

        public CIdMarginCallPersistenceService(CIdMarginCallValuesMemento memento)
        {
            _memento = memento;
        }

        public void PersistMarginCall(CIdMarginCall marginCall)
        {
            _memento.MarginCallValues[marginCall.NotificationType] = marginCall.MarginLevelThreshold;
        }

        public decimal? TryGetValueByMarginCallType(EmailAlertType emailAlertType)
        {
            // Returns null when nothing was saved for the type, so a saved threshold of 0 can be
            // told apart from no saved value.
            if (!_memento.MarginCallValues.TryGetValue(emailAlertType, out var value))
            {
                return null;
            }

            return value;
        }
    }
}
