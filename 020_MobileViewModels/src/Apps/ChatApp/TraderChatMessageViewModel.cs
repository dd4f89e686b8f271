/*
 * Chat message view model for messages sent by the trader. It adds no behaviour and passes the
 * message, time-offset service and attachment view model factory to ChatMessageViewModel.
 */
using Core.Container;
using Mobile.Domain.Chat;
using Common.Domain.User;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
namespace Mobile.ViewModels.Apps.ChatApp
{
	public class TraderChatMessageViewModel : ChatMessageViewModel, ITraderChatMessageViewModel
	{
		public TraderChatMessageViewModel(
            IChatMessage message, 
            IUserTimeOffsetService userTimeOffsetService, 
            IFactory<IChatMessageAttachment, IChatMessageAttachmentViewModel> chatMessageAttachmentViewModelFactory) :
			base(message, userTimeOffsetService, chatMessageAttachmentViewModelFactory)
		{
		}
	}
}
