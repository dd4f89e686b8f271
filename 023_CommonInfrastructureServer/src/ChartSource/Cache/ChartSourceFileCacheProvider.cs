/*
 * Reads and writes chart data as GZip-compressed binary files, one per symbol and frame period,
 * inside the folder from the path provider. Saves are queued: SaveAsync puts a cloned copy of the
 * data into a pending list, and at most one thread-pool worker writes the entries in order, so
 * callers do not wait for disk. Remove drops queued entries under the symbol folder and then
 * deletes the folder. Every access to the pending list and the saving flag happens under
 * _queueSync.
 */
using System;
using System.Collections.Generic;
using Common.Domain.ChartFrames;
using Common.Domain.ChartSource;
using Core.Container.Attributes;
using Core.Framework.Extension.FileManagement;
using Core.Framework.Extension.Serialization;
using Core.Framework.Extension.Tasks;

namespace Common.Infrastructure.Server.ChartSource.Cache
{
    [Export(InstanceKind.Single, typeof(IChartSourceFileCacheProvider))]
    public class ChartSourceFileCacheProvider : IChartSourceFileCacheProvider
    {
        private const string FileExtension = ".tdc37";
        private readonly object _queueSync = new object();
        /// <summary>
        /// True while a worker owns the queue; it is set and cleared only while _queueSync is held.
        /// </summary>
        private bool _isSaving;
        private readonly IBinarySerializer _binarySerializer;
        private readonly IChartSourceFileCachePathProvider _chartSourceFileCachePathProvider;
        private readonly IFileService _fileService;
        /// <summary>
        /// First-in first-out queue of writes that have not yet been taken by the worker.
        /// </summary>
        private readonly List<ChartSourceDataWrapper> _pendingData;
        private readonly ITaskFactory _taskFactory;
        private readonly ITaskSchedulersProvider _taskSchedulersProvider;

        public ChartSourceFileCacheProvider(IChartSourceFileCachePathProvider chartSourceFileCachePathProvider, IBinarySerializer binarySerializer, 
            IFileService fileService, ITaskFactory taskFactory, ITaskSchedulersProvider taskSchedulersProvider)
        {
            _chartSourceFileCachePathProvider = chartSourceFileCachePathProvider;
            _binarySerializer = binarySerializer;
            _fileService = fileService;
            _taskFactory = taskFactory;
            _taskSchedulersProvider = taskSchedulersProvider;
            _pendingData = new List<ChartSourceDataWrapper>();
        }

        /// <summary>
        /// Returns null when the file does not exist, when deserialization throws, or when the
        /// stored object is not IChartSourceData.
        /// </summary>
        public IChartSourceData Load(string symbolName, ChartFramePeriod framePeriod)
        {
            // GetFilePath creates the symbol folder even here, on a read.
            var path = GetFilePath(symbolName, framePeriod);
            if (!_fileService.FileExists(path))
            {
                return null;
            }

            try
            {
                using (var stream = _fileService.OpenReadGZip(path))
                {
                    return _binarySerializer.Deserialize(stream) as IChartSourceData;
                }
            }
            catch (Exception)
            {
                // Any failure, such as a corrupt or truncated file, is treated the same as having
                // no cache.
                return null;
            }
        }

        public void SaveAsync(string symbolName, ChartFramePeriod framePeriod, IChartSourceData data)
        {
            // The path is fixed at enqueue time, so it reflects the account state of this call,
            // and the queue stores data.Clone() rather than the caller's object.
            var wrapper = new ChartSourceDataWrapper(GetFilePath(symbolName, framePeriod),
                data.Clone());
            lock (_queueSync)
            {
                _pendingData.Add(wrapper);
                // A worker is started only when no worker is running. A worker
                // that is already running drains anything added later.
                if (!_isSaving)
                {
                    _isSaving = true;
                    _taskFactory.StartNew(SaveInBackground, _taskSchedulersProvider.ThreadPool);
                }
            }
        }

        public void Remove(string symbolName)
        {
            var symbolFolderPath = _chartSourceFileCachePathProvider.GetSymbolFolderPath(symbolName);
            lock (_queueSync)
            {
                // A case-insensitive prefix match drops every queued write under the symbol
                // folder, so those queued writes cannot recreate files after the folder is
                // deleted. An entry the worker has already taken is not affected.
                _pendingData.RemoveAll(wrapper => wrapper.FilePath.StartsWith(symbolFolderPath, StringComparison.OrdinalIgnoreCase));
            }
            
            _fileService.TryDeleteDirectory(symbolFolderPath);
        }

        private string GetFilePath(string symbolName, ChartFramePeriod framePeriod)
        {
            var symbolFolderPath = _chartSourceFileCachePathProvider.GetSymbolFolderPath(symbolName);
            _fileService.EnsureDirectoryExists(symbolFolderPath);
            // The file name is the frame period's cache name plus the extension, one file per
            // period inside the symbol folder.
            return _fileService.Combine(symbolFolderPath, framePeriod.ToCacheName() + FileExtension);
        }

        /// <summary>
        /// Loops until the queue is empty, taking one entry at a time under the lock and writing it
        /// outside the lock, so SaveAsync and Remove are not blocked by disk writes.
        /// </summary>
        private void SaveInBackground()
        {
            ChartSourceDataWrapper wrapper;
            do
            {
                wrapper = null;
                lock (_queueSync)
                {
                    if (_pendingData.Count > 0)
                    {
                        // Taking the oldest entry first means two saves for the same file are
                        // written in call order, and the later one wins.
                        wrapper = _pendingData[0];
                        _pendingData.RemoveAt(0);
                    }
                    else
                    {
                        // The flag is cleared in the same lock as the empty check, so a SaveAsync
                        // that adds an entry after this point sees false and starts a new worker,
                        // and no entry is left unwritten.
                        _isSaving = false;
                    }
                }

                if (wrapper != null)
                {
                    try
                    {
                        // A failed write is dropped silently and the loop continues with the next
                        // entry.
                        using (var stream = _fileService.CreateGZip(wrapper.FilePath))
                        {
                            _binarySerializer.Serialize(stream, wrapper.Data);
                            stream.Flush();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            while (wrapper != null);
        }
    }
}
