namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    public interface IKycAttachmentCommand
    {
    }
}
