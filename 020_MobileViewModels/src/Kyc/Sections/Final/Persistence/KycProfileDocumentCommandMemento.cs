using Common.Domain.Persistence;

namespace Mobile.ViewModels.Kyc.Sections.Final.Persistence
{
    /// <summary>
    /// Persisted flag recording that taking or picking a document photo was started.
    /// </summary>
    public class KycProfileDocumentCommandMemento : IRootMemento
    {
        public bool IsGetPhotoStarted { get; set; }
    }
}
