/*
 * Works out the folder for one symbol's chart cache: the trend-bar root folder, then an
 * environment folder, then the encoded symbol name. When the trading account repository is ready,
 * the environment folder comes from the live account info. Otherwise it comes from the memento,
 * which holds the values copied the last time the repository was ready. The constructor copies the
 * current values and registers as a readiness listener, each readiness change copies them again,
 * and Dispose unregisters.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Persistence;
using Common.Infrastructure.Server.Trendbars;
using Core.Container.Attributes;
using Core.Framework.Extension.FileManagement;

namespace Common.Infrastructure.Server.ChartSource.Cache
{
    [Export(InstanceKind.Single, typeof(IChartSourceFileCachePathProvider))]
    public class ChartSourceFileCachePathProvider : IChartSourceFileCachePathProvider, IIsReadyChangedListener, IDisposable
    {
        /// <summary>
        /// Used when the environment name is null or empty or the price stream id is missing, so
        /// all such data shares one folder.
        /// </summary>
        private const string FallbackEnvironmentFolderName = "default";

        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private readonly ChartSourceFileCachePathProviderMemento _chartSourceFileCachePathProviderMemento;
        private readonly IFileService _fileService;
        /// <summary>
        /// Resolved once in the constructor; later path changes in the trend-bar cache service are
        /// not picked up.
        /// </summary>
        private readonly string _rootFolderPath;

        public ChartSourceFileCachePathProvider(ChartSourceFileCachePathProviderMemento chartSourceFileCachePathProviderMemento, 
            ITrendBarsCachePathService trendBarsCachePathService, ITradingAccountInfoRepository tradingAccountInfoRepository,
            IFileService fileService)
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _fileService = fileService;
            _chartSourceFileCachePathProviderMemento = chartSourceFileCachePathProviderMemento;
            _rootFolderPath = trendBarsCachePathService.GetOrCreateTrendBarCacheFolderPath();

            // Fills the memento right away when the repository is already ready at construction.
            TryUpdateMemento();
            _tradingAccountInfoRepository.IsReadyChangedEvent.AddListener(this, true);
        }

        public string GetSymbolFolderPath(string symbolName)
        {
            // Before the repository is ready, the memento values let callers still resolve a
            // folder path, or fall back to the default folder when they are empty.
            return _tradingAccountInfoRepository.IsReady
                ? GetSymbolFolderPathInternal(symbolName, _tradingAccountInfoRepository.TradingAccountInfo.EnvironmentName, _tradingAccountInfoRepository.TradingAccountInfo.PriceStreamId)
                : GetSymbolFolderPathInternal(symbolName,
                    _chartSourceFileCachePathProviderMemento.EnvironmentName,
                    _chartSourceFileCachePathProviderMemento.PriceStreamId);
        }

        void IIsReadyChangedListener.OnIsReadyChanged(IReadyStatusProvider sender)
        {
            TryUpdateMemento();
        }

        /// <summary>
        /// Does nothing while the repository is not ready, so the memento keeps its previous values
        /// instead of being cleared.
        /// </summary>
        private void TryUpdateMemento()
        {
            if (!_tradingAccountInfoRepository.IsReady)
            {
                return;
            }

            _chartSourceFileCachePathProviderMemento.EnvironmentName = _tradingAccountInfoRepository.TradingAccountInfo.EnvironmentName;
            _chartSourceFileCachePathProviderMemento.PriceStreamId = _tradingAccountInfoRepository.TradingAccountInfo.PriceStreamId;
            // GroupId is stored, but this class does not use it to build paths.
            _chartSourceFileCachePathProviderMemento.GroupId = _tradingAccountInfoRepository.TradingAccountInfo.GroupId;
        }

        private string GetSymbolFolderPathInternal(string symbolName, string environmentName, long? priceStreamId)
        {
            var environmentFolderName = GetEnvironmentFolderName(environmentName, priceStreamId);
            return _fileService.Combine(_rootFolderPath, environmentFolderName, _fileService.EncodeFileName(symbolName));
        }

        private string GetEnvironmentFolderName(string environmentName, long? priceStreamId)
        {
            if (string.IsNullOrEmpty(environmentName) || !priceStreamId.HasValue)
            {
                return FallbackEnvironmentFolderName;
            }

            // The two hash codes are XORed and formatted as eight lowercase hex digits after the
            // name. Example: environment "live" with hash 0x1A2B gives "live_00001a2b", and a
            // negative hash such as -1 gives "live_ffffffff".
            var hash = priceStreamId.Value.GetHashCode() ^ environmentName.GetHashCode();
            return string.Format("{0}_{1:x8}", environmentName, hash);
        }

        public void Dispose()
        {
            // Removes the listener added in the constructor so readiness changes stop updating the
            // memento.
            _tradingAccountInfoRepository.IsReadyChangedEvent.RemoveListener(this);
        }
    }
}
