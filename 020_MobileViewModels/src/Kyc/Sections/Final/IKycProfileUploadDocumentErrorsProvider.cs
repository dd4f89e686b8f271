using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Kyc.Sections.Final
{
    /// <summary>
    /// True while the documents of one type have upload errors to show.
    /// </summary>
    public interface IKycProfileUploadDocumentErrorsProvider : IValueSourcePerDependency<bool>
    {
    }
}
