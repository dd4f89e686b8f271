/*
 * Per-attachment status source. It caches the status that the provider returns for one file id and
 * attachment name. It listens to the provider's Changed event and recomputes only for its own id.
 * After each recompute it calls Invalidate so consumers re-read the value. CalculateValue only
 * returns the cached status.
 */
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Chat;
using Mobile.Domain.Chat.Attachments;


namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
	[Export(InstanceKind.PerDependency, typeof(IChatAttachmentStatusValueSource))]
	public class ChatAttachmentStatusValueSource : ValueSourcePerDependency<AttachmentStatus?>, IChatAttachmentStatusValueSource
	{
		private readonly long _fileId;
		private readonly string _attachmentName;
		private readonly IChatAttachmentStatusProvider _chatAttachmentStatusProvider;
		/// <summary>
		/// Last status fetched from the provider. It can be null, and CalculateValue returns it
		/// unchanged.
		/// </summary>
		private AttachmentStatus? _calculatedValue;

		public ChatAttachmentStatusValueSource(
			IChatMessageAttachment chatMessageAttachment,
			IChatAttachmentStatusProvider chatAttachmentStatusProvider)
			: base(ThreadKind.NotImportant)
		{
			_fileId = chatMessageAttachment.Id;
			_attachmentName = chatMessageAttachment.Name;
			_chatAttachmentStatusProvider = chatAttachmentStatusProvider;
			_chatAttachmentStatusProvider.Changed += OnAttachmentStatusChanged;
			// Computed once in the constructor, so the value is available before any change event
			// arrives.
			CalculateActualValue();
		}

		private void OnAttachmentStatusChanged(long fileId)
		{
			// The provider raises Changed for any file, so ids other than this attachment's are
			// ignored.
			if (_fileId != fileId)
			{
				return;
			}

			CalculateActualValue();
		}

		private void CalculateActualValue()
		{
			_calculatedValue = _chatAttachmentStatusProvider.GetStatus(_fileId, _attachmentName);
			Invalidate();
		}

		protected override AttachmentStatus? CalculateValue()
		{
			return _calculatedValue;
		}

		public override void Dispose()
		{
			// The event subscription lets the provider keep calling this instance, so disposal
			// removes it first.
			_chatAttachmentStatusProvider.Changed -= OnAttachmentStatusChanged;
			base.Dispose();
		}
	}
}
