/*
 * Keeps chat attachments in the device's downloads collection and remembers where each one went.
 * SaveAsync adds the bytes through the downloads service and stores the returned URI in the
 * memento's map, keyed by file name; later calls look the name up there first. A name with no
 * entry counts as missing, so FileExists returns false and the content and open methods return
 * null.
 */
using System;
using System.Threading.Tasks;
using Mobile.Domain.Chat.Attachments;
using Mobile.Droid.Infrastructure.Services.File;

namespace Mobile.Droid.Infrastructure.Chat.Attachments
{
	public class MediaStoreDroidChatAttachmentStorage : IChatAttachmentStorage
	{
		private readonly IMediaStoreDownloadsCollectionService _mediaStoreDownloadsCollectionService;
		/// <summary>
		/// Lazy, so the memento is created on first access rather than at construction.
		/// </summary>
		private readonly Lazy<ChatAttachmentsMemento> _memento;
		private readonly ITemporarySharedFilesService _temporarySharedFilesService;

		public MediaStoreDroidChatAttachmentStorage(ITemporarySharedFilesService temporarySharedFilesService, IMediaStoreDownloadsCollectionService mediaStoreDownloadsCollectionService, Lazy<ChatAttachmentsMemento> memento)
		{
			_temporarySharedFilesService = temporarySharedFilesService;
			_mediaStoreDownloadsCollectionService = mediaStoreDownloadsCollectionService;
			_memento = memento;
		}

		public async Task SaveAsync(string fileName, byte[] bytes)
		{
			var fileUri = await _mediaStoreDownloadsCollectionService.AddFile(fileName, bytes);

			if (fileUri == null)
			{
				return;
			}

			// Saving under an existing name replaces the earlier URI, while a failed add (null
			// URI) leaves any earlier entry in place.
			_memento.Value.Attachments[fileName] = fileUri;
		}

		public bool FileExists(string fileName)
		{
			var uri = GetFileUri(fileName);
			if (uri == null)
			{
				return false;
			}

			return _mediaStoreDownloadsCollectionService.IsUriAvailable(uri);
		}

		public async Task<string> PrepareFileToOpen(string fileName)
		{
			var content = await GetContentAsync(fileName);
			if (content == null)
			{
				return null;
			}

			return await _temporarySharedFilesService.CreateTemporaryFile(fileName, content);
		}

		public async Task<byte[]> GetContentAsync(string fileName)
		{
			var uri = GetFileUri(fileName);
			if (uri == null)
			{
				return null;
			}

			return await _mediaStoreDownloadsCollectionService.GetContent(uri);
		}

		private string GetFileUri(string fileName)
		{
			var memento = _memento.Value;
			if (!memento.Attachments.ContainsKey(fileName))
			{
				return null;
			}

			return memento.Attachments[fileName];
		}
	}
}
