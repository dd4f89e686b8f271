/*
 * Describes a document-upload entry of the final section. It holds a title with an info command, a
 * description, the upload form, flags for errors and for attachment processing, and its
 * KycFinalSectionProperty model, and it raises property-change notifications for binding.
 */
using System.ComponentModel;
using Mobile.Domain.Kyc;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    public interface IKycProfileDocumentUploadViewModel : INotifyPropertyChanged, IFinalSectionPropertyViewModel
    {
        string Title { get; }
        IMobileCommand TitleInfoCommand { get; }
        string Description { get; }
        IKycProfileDocumentUploadFormViewModel UploadFormViewModel { get; }
        bool HasErrors { get; }
        bool IsAttachmentProcessing { get; }
        KycFinalSectionProperty Model { get; }
    }
}
