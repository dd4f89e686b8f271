/*
 * Saves one margin call through the persistence service right away and again on each of its
 * Updated events. One instance is created per dependency, so each margin call gets its own
 * persister. Dispose stops further saves.
 */
using Core.Container.Attributes;
using Common.Domain.CId.EmailAlerts;

namespace Common.Infrastructure.Server.Connection.CId.Alerts;

[Export(InstanceKind.PerDependency, typeof(IMarginCallPersister))]
public class MarginCallPersister : IMarginCallPersister
{
    private readonly CIdMarginCall _marginCall;
    private readonly ICIdMarginCallPersistenceService _persistenceService;

    public MarginCallPersister(CIdMarginCall marginCall, ICIdMarginCallPersistenceService persistenceService)
    {
        _marginCall = marginCall;
        _persistenceService = persistenceService;

        _persistenceService.PersistMarginCall(_marginCall);
        _marginCall.Updated += OnMarginCallUpdated;
    }

    private void OnMarginCallUpdated()
    {
        _persistenceService.PersistMarginCall(_marginCall);
    }

    public void Dispose()
    {
        _marginCall.Updated -= OnMarginCallUpdated;
    }
}
