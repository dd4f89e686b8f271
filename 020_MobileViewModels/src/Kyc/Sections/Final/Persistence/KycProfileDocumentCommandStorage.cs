using Common.Domain.Persistence;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Kyc.Sections.Final.Persistence
{
    /// <summary>
    /// Keeps the flag in a persisted memento, so it is still known when the app is restarted while
    /// the camera or the gallery is open.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IKycProfileDocumentCommandStorage))]
    public class KycProfileDocumentCommandStorage : IKycProfileDocumentCommandStorage
    {
        private readonly KycProfileDocumentCommandMemento _memento;
        private readonly IPersistenceService _persistenceService;

        public KycProfileDocumentCommandStorage(KycProfileDocumentCommandMemento memento, IPersistenceService persistenceService)
        {
            _memento = memento;
            _persistenceService = persistenceService;
        }

        /// <summary>
        /// Set in memory at once; the save is started and not awaited.
        /// </summary>
        public bool IsGetPhotoStarted
        {
            get => _memento.IsGetPhotoStarted;
            set
            {
                if (_memento.IsGetPhotoStarted == value)
                {
                    return;
                }

                _memento.IsGetPhotoStarted = value;
                _persistenceService.SaveAsync();
            }
        }
    }
}
