/*
 * Compresses a file's bytes through the image compression service with fixed quality and ratio
 * settings, and flags the shared status provider as processing while that runs. A null input gives
 * null without touching the flag, and a null result from the service keeps the original file.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Domain.Chat.Attachments;
using Mobile.Domain.Services.Files;

namespace Mobile.ViewModels.Services.Files.Compressors
{
    [Export(InstanceKind.PerDependency, typeof(IMediaFileCompressor))]
    public class MediaFileCompressor : IMediaFileCompressor
    {
        private const float CompressionRatio = 0.5f;
        private const int CompressionQuality = 92;
        
        private readonly ICompressImageService _compressImageService;
        private readonly ICompressingStatusProvider _compressingStatusProvider;

        public MediaFileCompressor(ICompressingStatusProvider compressingStatusProvider,
            ICompressImageService compressImageService)
        {
            _compressingStatusProvider = compressingStatusProvider;
            _compressImageService = compressImageService;
        }

        public async Task<IFile> CompressAsync(IFile file)
        {
            if (file == null)
                return null;

            _compressingStatusProvider.IsProcessing = true;
            byte[] compressedImageBytes;
            // The finally block clears the processing flag even when compression throws, so the
            // status cannot stay set.
            try
            {
                compressedImageBytes = await _compressImageService.CompressAsync(file.Data, new CompressImageOptions(CompressionQuality, CompressionRatio));
            }
            finally
            {
                _compressingStatusProvider.IsProcessing = false;
            }

            // The new file keeps the original name and carries only the compressed bytes.
            return compressedImageBytes != null ? new Mobile.Domain.Services.Files.File(file.Name, compressedImageBytes) : file;
        }
    }
}
