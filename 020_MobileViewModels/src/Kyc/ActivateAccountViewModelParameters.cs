/*
 * Navigation input for the activation screen: whether to send the user back to document uploading.
 */
namespace Mobile.ViewModels.Kyc
{
	public class ActivateAccountViewModelParameters
	{
		public bool BackUserToDocumentUploading { get; set; }
	}
}
