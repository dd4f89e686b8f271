using System;
using System.IO;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.FileManagement;
using Mobile.Domain.Chat.Attachments;

namespace Mobile.Infrastructure.Chat.Attachments
{
    public class ChatAttachmentStorage : IChatAttachmentStorage
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ChatAttachmentStorage");

        private readonly IFileService _fileService;
        private readonly IChatAttachmentStorageLocationProvider _storageLocationProvider;

        public ChatAttachmentStorage(IFileService fileService, IChatAttachmentStorageLocationProvider storageLocationProvider)
        {
            _fileService = fileService;
            _storageLocationProvider = storageLocationProvider;
        }

        public async Task SaveAsync(string fileName, byte[] bytes)
        {
            var downloadsLocation = _storageLocationProvider.Location;
            if (downloadsLocation == null || !_fileService.DirectoryExists(downloadsLocation))
            {
                _logger.Warn($"Downloads directory {downloadsLocation} is absent");
                return;
            }

            var filePath = Path.Combine(downloadsLocation, fileName);
            await _fileService.WriteAllBytesAsync(filePath, bytes);
        }

        public bool FileExists(string fileName)
        {
            var downloadsLocation = _storageLocationProvider.Location;
            if (downloadsLocation == null)
            {
                _logger.Warn("Downloads directory is null");
                return false;
            }

            var filePath = Path.Combine(downloadsLocation, fileName);

            return _fileService.FileExists(filePath);
        }

        public Task<String> PrepareFileToOpen(String fileName)
        {
            var downloadsLocation = _storageLocationProvider.Location;
            if (downloadsLocation == null)
            {
                return Task.FromResult<String>(null);
            }

            var filePath = Path.Combine(downloadsLocation, fileName);
            return Task.FromResult(filePath);
        }

        public async Task<byte[]> GetContentAsync(String fileName)
        {
            var downloadsLocation = _storageLocationProvider.Location;
            if (downloadsLocation == null || !_fileService.DirectoryExists(downloadsLocation))
            {
                _logger.Warn($"Downloads directory {downloadsLocation} is absent");
                return null;
            }

            var filePath = Path.Combine(downloadsLocation, fileName);
            return await _fileService.ReadAllBytesAsync(filePath);
        }
    }
}
