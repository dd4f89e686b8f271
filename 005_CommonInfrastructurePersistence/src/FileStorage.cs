/*
 * Reads and writes persisted storage, a dictionary of string keys to dynamic values, as one file
 * through the file service and the persistence formatter. Loading reads all bytes, deserializes
 * them and keeps one pair per key. A decryption failure yields a failure result. Other load errors
 * are logged and replaced by an empty storage that is still reported as success. Saving serializes
 * to memory, writes the bytes in one call and returns them. Load steps are timed through the
 * startup performance service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.FileManagement;
using Core.Mapper;
using ILogger = Core.Framework.Extension.Application.Instrumentation.Log.ILogger;

namespace Common.Infrastructure.Persistence {

    public class FileStorage : IFileStorage
    {
    private readonly IPersistenceFormatter _persistenceFormatter;
    private readonly IFileService _fileService;
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FileStorage));

    public FileStorage(IFileService fileService, 
      IPersistenceFormatter persistenceFormatter) {
      _persistenceFormatter = persistenceFormatter;
      _fileService = fileService;
    }

    /// <summary>
    /// A missing file is not an error: the empty dictionary created above is returned as a success.
    /// </summary>
    public ILoadStorageResult LoadStorageFrom(string filePath) {
      using (StartupPerformanceService.Instance.Measure($"LoadStorageFrom {filePath}")) {
        Dictionary<string, DynamicVariantType> storage = new Dictionary<string, DynamicVariantType>();
        if (_fileService.FileExists(filePath)) {
          try {
            storage = Load(filePath);
            // Distinct compares pairs by key only, so the first pair seen for each key is kept.
            // The result is copied into a new dictionary.
            storage = storage.Distinct(new MementoMergeEqualityComparer()).ToDictionary(pair => pair.Key, s => s.Value);
          } catch (Exception e) {
            var logMessage = "Can not load settings from " + filePath;
            // Decryption failures are not logged. Failure returns an empty storage with
            // IsStorageDecryptable false, so callers can tell this case from a plain empty load.
            if (e is CryptographicException) { return LoadStorageResult.Failure(); } // decryption failed                 
              // IO, serialization and BinaryFormatter null-reference errors are logged only as
              // warnings. The last case is recognised by its stack trace. Any other exception is
              // logged as info and passed to the dev-fail check.
              if (e is IOException || e is SerializationException || (e is NullReferenceException && e.StackTrace.Contains("System.Runtime.Serialization.Formatters.Binary.BinaryFormatter.Deserialize"))) {
                _logger.Warn(e, logMessage);
              } else {
                _logger.Info(logMessage);
                _logger.InfoException(e, "Can not load settings");
                DevFailStaticService.FailIfNeeded("Can not load settings");
              }

            // Whatever was partly loaded is discarded, and the method still reports success with
            // this empty storage.
            storage = new Dictionary<string, DynamicVariantType>();
          }
        }
        return LoadStorageResult.Success(storage);
      }
    }
   
    /// <summary>
    /// The whole storage is serialized before the file is touched, so one write gets the complete
    /// bytes. The same bytes are returned to the caller.
    /// </summary>
    public async Task<byte[]> SaveStorageToFile(string filename, Dictionary<string, DynamicVariantType> storage) {
      await using var memoryStream = new MemoryStream();
      _persistenceFormatter.Serialize(storage, memoryStream);

      await _fileService.WriteAllBytesAsync(filename, memoryStream.ToArray());
      return memoryStream.ToArray();
    }

    /// <summary>
    /// Exceptions from reading or deserializing are not caught here. LoadStorageFrom handles them.
    /// </summary>
    private Dictionary<string, DynamicVariantType> Load(string filename) {
      byte[] deserializableBytes;
      using (StartupPerformanceService.Instance.Measure("ReadAllBytes")) {
        deserializableBytes = _fileService.ReadAllBytes(filename);
      }
      var memoryStreamWithTransferred = new MemoryStream(deserializableBytes);
      _logger.Info($"Deserializable stream size = {memoryStreamWithTransferred.Length} bytes");
      using (StartupPerformanceService.Instance.Measure("Deserialize")) {
        return _persistenceFormatter.Deserialize(memoryStreamWithTransferred);
      }
    }

    /// <summary>
    /// Treats two pairs as equal when their keys are equal under ordinal string comparison. Values
    /// are ignored.
    /// </summary>
    class MementoMergeEqualityComparer : IEqualityComparer<KeyValuePair<string, DynamicVariantType>> {
      public bool Equals(KeyValuePair<string, DynamicVariantType> x, KeyValuePair<string, DynamicVariantType> y)
      {
        return x.Key == y.Key;
      }

      public int GetHashCode(KeyValuePair<string, DynamicVariantType> obj) {
        return obj.Key.GetHashCode();
      }
    }
  }

  /// <summary>
  /// Success carries the given storage with IsStorageDecryptable true. Failure carries a new empty
  /// dictionary with it false.
  /// </summary>
  internal class LoadStorageResult : ILoadStorageResult
  {
    public Dictionary<string, DynamicVariantType> Storage { get; }
    public bool IsStorageDecryptable { get; }

    private LoadStorageResult(Dictionary<string, DynamicVariantType> storage, bool isStorageUncryptable) {
      Storage = storage;
      IsStorageDecryptable = isStorageUncryptable;
    }

    public static ILoadStorageResult Success(Dictionary<string, DynamicVariantType> storage) {
      return new LoadStorageResult(storage, true);
    }

    public static ILoadStorageResult Failure()  => new LoadStorageResult(new Dictionary<string, DynamicVariantType>(), false);
  }
}
