/*
 * Optional input for opening the chat page: text to prefill the draft and the URI of a shared file
 * to attach, where null means none.
 */
namespace Mobile.ViewModels.Apps.ChatApp
{
    public class ChatAppViewModelParameters
    {
        #region Properties

        public string InitialMessage { get; set; }
        public string AttachmentUri { get; set; }

        #endregion
    }
}
