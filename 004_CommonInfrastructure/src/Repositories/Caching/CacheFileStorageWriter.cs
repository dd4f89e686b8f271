/*
 * Saves cached objects by serialising them with the target file name embedded as protection data,
 * gzip-compressing the bytes and writing them asynchronously. The reader accepts the file only
 * when it is read back through the identical path string.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Compression;
using Core.Framework.Extension.FileManagement;
using Core.Framework.Extension.Instrumentation;

namespace Common.Infrastructure.Repositories.Caching
{
    public class CacheFileStorageWriter<TProtoObject> : ICacheFileStorageWriter<TProtoObject>
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("CacheFileStorageWriter");
        private readonly IFileService _fileService;
        private readonly IGZipCompressionService _gZipCompressionService;
        private readonly IProtoFileStorage<TProtoObject> _protoFileStorage;
        private readonly IStopwatchMeasurmentsService _stopwatchMeasurementsService;

        public CacheFileStorageWriter(IFileService fileService, IGZipCompressionService gZipCompressionService, IProtoFileStorage<TProtoObject> protoFileStorage, IStopwatchMeasurmentsService stopwatchMeasurementsService)
        {
            _fileService = fileService;
            _gZipCompressionService = gZipCompressionService;
            _protoFileStorage = protoFileStorage;
            _stopwatchMeasurementsService = stopwatchMeasurementsService;
        }

        public async Task WriteAsync(string fileName, TProtoObject[] protoObject)
        {
            using (_stopwatchMeasurementsService.Measure(_logger, $"Write cache for {typeof(TProtoObject)}"))
            {
                _logger.Info($"Start writing to file {fileName}");

                // The file name doubles as protection data. The reader compares it with its own
                // path, so both must be spelled the same.
                var applicationVersionProtoObjects = _protoFileStorage.Write(protoObject, fileName);
                var compress = _gZipCompressionService.Compress(applicationVersionProtoObjects);
                // Any failure here propagates out of the measurement scope, and the finished
                // message is not logged.
                await _fileService.WriteAllBytesAsync(fileName, compress);

                _logger.Info($"Finished writing to file {fileName}");
            }
        }
    }
}
