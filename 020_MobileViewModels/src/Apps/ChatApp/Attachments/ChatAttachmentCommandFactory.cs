/*
 * Single-instance factory for chat attachment commands. It holds the two dependencies that all
 * commands share. Each Create call combines them with the adapter, compressor and success callback
 * that the caller supplies.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Apps.ChatApp.Attachments.AttachmentHandler;
using Mobile.ViewModels.Services.Files;
using Mobile.ViewModels.Services.Files.Compressors;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
	/// <summary>
	/// Single, so every caller shares this factory, and therefore the same handler factory and
	/// cancellation token factory.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IChatAttachmentCommandFactory))]
	public class ChatAttachmentCommandFactory : IChatAttachmentCommandFactory
	{
		private readonly IFactory<IFileAdapter, IFileCompressor, IChatAttachmentHandler> _chatAttachmentHandlerFactory;
		private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;

		public ChatAttachmentCommandFactory(
			IFactory<IFileAdapter, IFileCompressor, IChatAttachmentHandler> chatAttachmentHandlerFactory,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory)
		{
			_chatAttachmentHandlerFactory = chatAttachmentHandlerFactory;
			_privateCancellationTokenFactory = privateCancellationTokenFactory;
		}

		/// <summary>
		/// Returns a new command on each call. That command builds its own handler through the
		/// handler factory, so no two commands share a handler.
		/// </summary>
		public IChatAttachmentCommand Create(
			IFileAdapter adapter,
			IFileCompressor compressor,
			System.Action actionOnSucceed)
		{
			return new ChatAttachmentCommand(adapter, compressor, actionOnSucceed, _chatAttachmentHandlerFactory, _privateCancellationTokenFactory);
		}
	}
}
