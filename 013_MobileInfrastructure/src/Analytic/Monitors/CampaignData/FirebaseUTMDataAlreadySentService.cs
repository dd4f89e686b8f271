/*
 * Keeps the "UTM data already sent" flag in a memento. Reads come straight from the memento.
 * Setting the flag starts a save through the persistence service without awaiting it, so
 * MarkAsAlreadySent returns before the save finishes.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Analytic.Monitors;
using Common.Domain.Persistence;

namespace Mobile.Infrastructure.Analytic.Monitors.CampaignData
{
    [Export(InstanceKind.Single, typeof(IFirebaseUTMDataAlreadySentService))]
    public class FirebaseUTMDataAlreadySentService : IFirebaseUTMDataAlreadySentService
    {
        private readonly FirebaseUTMDataAlreadySentMemento _memento;
        private readonly IPersistenceService _persistenceService;

        public FirebaseUTMDataAlreadySentService(
            FirebaseUTMDataAlreadySentMemento memento,
            IPersistenceService persistenceService)
        {
            // The service must be constructed on the main thread.
            ThreadAssert.IsMain();

            _memento = memento;
            _persistenceService = persistenceService;
        }

        public bool IsAlreadySent => _memento.IsAlreadySent;

        public void MarkAsAlreadySent()
        {
            _memento.IsAlreadySent = true;
            _persistenceService.SaveAsync();
        }
    }
}
