/*
 * Single-instance cache of compressed preview images keyed by file id. AddAsync fills it for image
 * files. The preview view model reads it while an attachment is uploading.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Domain.Chat.Attachments;
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
	[Export(InstanceKind.Single, typeof(IUploadedCompressedImageRepository))]
	public class UploadedCompressedImageRepository : IUploadedCompressedImageRepository
	{
		private readonly ICompressImageService _compressImageService;
		private readonly Dictionary<long, byte[]> _files = new Dictionary<long, byte[]>();

		public UploadedCompressedImageRepository(ICompressImageService compressImageService)
		{
			_compressImageService = compressImageService;
		}

		/// <summary>
		/// Exposes the live dictionary, not a copy, so later additions are visible through it.
		/// </summary>
		public IReadOnlyDictionary<long, byte[]> Images => _files;

		public async Task AddAsync(long fileId, IFile file)
		{
			// Files whose names are not images are skipped, so Images never holds an entry for
			// them.
			if (!file.Name.IsImage())
			{
				return;
			}

			var compressedImage = await _compressImageService.CompressAsync(file.Data, CompressImageOptions.PreviewImageOptions);
			// A failed compression (a null result) adds nothing, so readers find no key for that
			// id.
			if (compressedImage == null)
			{
				return;
			}

			// Dictionary.Add throws ArgumentException if the same file id is added twice.
			_files.Add(fileId, compressedImage);
		}
	}
}
