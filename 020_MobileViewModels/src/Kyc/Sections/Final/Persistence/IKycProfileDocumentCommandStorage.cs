/*
 * Holds one settable flag that records whether getting a photo has started.
 */
namespace Mobile.ViewModels.Kyc.Sections.Final.Persistence
{
    public interface IKycProfileDocumentCommandStorage
    {
        bool IsGetPhotoStarted { get; set; }
    }
}
