using Core.Mapper.Configuration;

namespace Mobile.ViewModels.Kyc.Sections.Final.Persistence
{
    /// <summary>
    /// Stores only the IsGetPhotoStarted flag, under its own name.
    /// </summary>
    public class KycProfileDocumentCommandMementoMap : ClassMap<KycProfileDocumentCommandMemento>
    {
        public KycProfileDocumentCommandMementoMap()
        {
            Map(nameof(KycProfileDocumentCommandMemento.IsGetPhotoStarted), memento => memento.IsGetPhotoStarted, (memento, newValue) => memento.IsGetPhotoStarted = newValue);
        }
    }
}
