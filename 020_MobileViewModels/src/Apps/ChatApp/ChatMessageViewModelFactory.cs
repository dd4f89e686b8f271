/*
 * Chooses and builds the view model for a chat message by its sender. Trader messages get the
 * time-offset service and the attachment view model factory. Broker messages also get the build
 * configuration and the troubleshooting command factory. Any other sender value throws
 * ArgumentOutOfRangeException. The constructor only stores these dependencies, which are shared by
 * every view model this factory creates.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Domain.Chat;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Commands;
using Common.Domain.Application.Configuration;
using Common.Domain.User;
using Common.ViewModels;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Files;
namespace Mobile.ViewModels.Apps.ChatApp
{
	/// <summary>
	/// PerDependency, so each consumer gets its own factory, though the factories passed in may
	/// themselves be shared.
	/// </summary>
	[Export(InstanceKind.PerDependency, typeof(IChatMessageViewModelFactory))]
	public class ChatMessageViewModelFactory : IChatMessageViewModelFactory
	{
		private readonly IBuildConfiguration _commonBuildConfiguration;
		private readonly IFactory<IChatMessageAttachment, IChatMessageAttachmentViewModel> _chatMessageAttachmentViewModelFactory;
		private readonly IUserTimeOffsetService _userTimeOffsetService;
		private readonly IFactory<ITroubleshootingClickCommand> _troubleshootingClickCommandFactory;

		public ChatMessageViewModelFactory(
			IUserTimeOffsetService userTimeOffsetService,
			IBuildConfiguration commonBuildConfiguration,
			IFactory<ITroubleshootingClickCommand> troubleshootingClickCommandFactory,
			IFactory<IChatMessageAttachment, IChatMessageAttachmentViewModel> chatMessageAttachmentViewModelFactory)
		{
			_userTimeOffsetService = userTimeOffsetService;
			_troubleshootingClickCommandFactory = troubleshootingClickCommandFactory;
			_commonBuildConfiguration = commonBuildConfiguration;
			_chatMessageAttachmentViewModelFactory = chatMessageAttachmentViewModelFactory;
		}

		/// <summary>
		/// Creates a new view model on each call and never returns null. Unknown senders raise an
		/// exception.
		/// </summary>
		public IChatMessageViewModel Create(IChatMessage chatMessage)
		{
			switch (chatMessage.Sender)
			{
				case ChatMessageSender.Trader:
					return new TraderChatMessageViewModel(chatMessage, _userTimeOffsetService, _chatMessageAttachmentViewModelFactory);
				case ChatMessageSender.Broker:
					return new BrokerChatMessageViewModel(chatMessage, _userTimeOffsetService, _commonBuildConfiguration, _troubleshootingClickCommandFactory, _chatMessageAttachmentViewModelFactory);
				default:
					// Reached for any ChatMessageSender value other than Trader or Broker.
					throw new ArgumentOutOfRangeException();
			}
		}
	}
}
