using System.Threading.Tasks;
using Mobile.Domain.Chat.Attachments;
using Mobile.Infrastructure.Chat.Attachments;
using Mobile.ViewModels.Navigation;

namespace Mobile.Droid.Infrastructure.Chat.Attachments
{
	public class DroidSharedAttachmentUriParser : SharedAttachmentUriParser
	{
		private readonly ISharedAttachmentReader _sharedAttachmentReader;

		public DroidSharedAttachmentUriParser(ISharedAttachmentReader sharedAttachmentReader, IMultiAppBackStackService multiAppBackStackService)
			: base(multiAppBackStackService)
		{
			_sharedAttachmentReader = sharedAttachmentReader;
		}

		public override async Task<IBackStackConfiguration> ParseAsync(string attachmentUri)
		{
			// Only content URIs are accepted; any other scheme yields null rather than an error.
			var isValidForDroid = attachmentUri.StartsWith("content://");

			if (!isValidForDroid)
			{
				return null;
			}

			// A URI that cannot be read now is rejected up front so navigation never targets a
			// missing file.
			var isFileAvailable = _sharedAttachmentReader.GetFile(attachmentUri) != null;

			if (!isFileAvailable)
			{
				return null;
			}

			return await CreateBackStackConfiguration(attachmentUri);
		}
	}
}
