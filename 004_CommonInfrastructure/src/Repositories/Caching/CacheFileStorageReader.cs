/*
 * Loads cached objects from a gzip-compressed protobuf file and checks that the path stored inside
 * matches the path being read. Missing or mismatched files come back as result states carrying an
 * empty array. Errors in reading, decompression or deserialisation are logged and rethrown.
 */
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Compression;
using Core.Framework.Extension.FileManagement;
using Core.Framework.Extension.Instrumentation;

namespace Common.Infrastructure.Repositories.Caching
{
    public class CacheFileStorageReader<TProtoObject> : ICacheFileStorageReader<TProtoObject>
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("CacheFileStorageReader");
        /// <summary>
        /// One empty array per reader, handed out by every non-success result.
        /// </summary>
        private readonly TProtoObject[] _emptyItems = new TProtoObject[0];

        private readonly IFileService _fileService;
        private readonly IGZipCompressionService _gZipCompressionService;
        private readonly IProtoFileStorage<TProtoObject> _protoFileStorage;
        private readonly IStopwatchMeasurmentsService _stopwatchMeasurementsService;

        public CacheFileStorageReader(
            IStopwatchMeasurmentsService stopwatchMeasurementsService,
            IProtoFileStorage<TProtoObject> protoFileStorage,
            IGZipCompressionService gZipCompressionService,
            IFileService fileService)
        {
            _stopwatchMeasurementsService = stopwatchMeasurementsService;
            _protoFileStorage = protoFileStorage;
            _gZipCompressionService = gZipCompressionService;
            _fileService = fileService;
        }

        public CacheFileReadResult<TProtoObject> Read(string filePath)
        {
            // A missing file is treated as an expected state, not as an exception.
            if (!_fileService.FileExists(filePath))
            {
                return new CacheFileReadResult<TProtoObject>(CacheReadResultState.FileNotFound, _emptyItems);
            }

            try
            {
                // The measurement scope covers reading, decompression and deserialisation.
                using (_stopwatchMeasurementsService.Measure(_logger, $"Read cache for {typeof(TProtoObject)}"))
                {
                    var archive = _fileService.ReadAllBytes(filePath);
                    var decompress = _gZipCompressionService.Decompress(archive);
                    var cacheReadResult = _protoFileStorage.Read(decompress);
                    // The writer stores the file name as protection data. A file that was copied
                    // or renamed, or that is read through a differently spelled path, counts as
                    // corrupted: written as "a.bin" and read as "./a.bin" fails.
                    return cacheReadResult.ProtectionData == filePath
                        ? new CacheFileReadResult<TProtoObject>(CacheReadResultState.ReadSuccessfully, cacheReadResult.Items)
                        : new CacheFileReadResult<TProtoObject>(CacheReadResultState.FileCorrupted, _emptyItems);
                }
            }
            catch
            {
                // Logged at Info and rethrown unchanged, so callers still see the original
                // exception.
                _logger.Info("Cannot read cache from file: " + filePath);
                throw;
            }
        }
    }
}
