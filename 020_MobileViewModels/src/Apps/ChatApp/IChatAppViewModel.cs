/*
 * Chat screen root: messages in a UI-thread collection, a loading status, draft text and a draft
 * attachment with processing and sending flags, and commands to send, to pick an attachment source
 * or to discard the attachment. It opts out of the back stack and of the trade tabs, and handles
 * back presses itself.
 */
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.ChatApp
{
    public interface IChatAppViewModel : IRootViewModel, IPageViewModelWithoutBackStack, IPageViewModelWithoutTradeTabsBelow, ICustomBackPressedHandlerViewModel
    {
        UIThreadCollection<IChatMessageViewModel> Messages { get; }
        ILoadingStatusViewModel LoadingStatusViewModel { get; }
        bool IsAttachFileVisible { get; }
        bool IsAttachmentProcessing { get; }
        IChatDraftAttachmentViewModel AttachmentViewModel { get; }
        bool IsSendingMessage { get; }
        IMobileCommand SendMessageCommand { get; }
        IMobileCommand ShowAttachmentSourcePickerCommand { get; }
        IMobileCommand DiscardAttachmentCommand { get; }
        string DraftMessage { get; set; }
        int? IndexToScroll { get; }
        int LastShownItemIndex { get; set; }
    }
}
