/*
 * Chat version of the attachment handler. The base class receives the file adapter, compressor,
 * permission-failure event source, dialog service and validation service, and does the handling
 * that comes before Handle. This class only takes the resulting file in Handle and stores it as
 * the last chat attachment.
 */
using Core.Container.Attributes;
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Files;
using Mobile.ViewModels.Services.Files.AttachmentHandlers;
using Mobile.ViewModels.Services.Files.Compressors;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments.AttachmentHandler
{
	/// <summary>
	/// PerDependency, so each resolution creates a new handler bound to the adapter and compressor
	/// it was built with.
	/// </summary>
	[Export(InstanceKind.PerDependency, typeof(IChatAttachmentHandler))]
	public class ChatAttachmentHandler : AttachmentHandlerBase, IChatAttachmentHandler
	{
		private readonly ILastChatAttachmentService _lastChatAttachmentService;

		public ChatAttachmentHandler(
			IMediaPermissionRequestFailedEventSource mediaPermissionRequestFailedEventSource,
			IDialogService dialogService,
			IFileAdapter fileAdapter,
			IFileCompressor fileCompressor,
			ILastChatAttachmentService lastChatAttachmentService,
			IAttachmentValidationService attachmentValidationService) : base(fileAdapter, fileCompressor, mediaPermissionRequestFailedEventSource, dialogService, attachmentValidationService)
		{
			_lastChatAttachmentService = lastChatAttachmentService;
		}

		protected override void Handle(IFile attachment)
		{
			// In LastChatAttachmentService this setter raises Changed on every assignment,
			// including a repeat of the same file.
			_lastChatAttachmentService.LastAttachment = attachment;
		}
	}
}
