/*
 * Clears the trade statistic cache folder once and records that in a persisted memento, so later
 * constructions skip the work. The whole job runs in the constructor.
 */
using Common.Domain.Application;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.FileManagement;

namespace Mobile.Infrastructure.Instrumentation
{
    [Export(InstanceKind.Single, typeof(ICleanupFileCachesAfterInstallService))]
    public class CleanupFileCachesAfterInstallService : ICleanupFileCachesAfterInstallService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CleanupFileCachesAfterInstallService));

        public CleanupFileCachesAfterInstallService(CleanupFileCachesMemento cleanupFileCachesMemento, IFileService fileService,
            ITradeStatisticCacheFolderPathService tradeStatisticCacheFolderPathService)
        {
            if (cleanupFileCachesMemento.WasCleanedUp)
            {
                return;
            }

            _logger.Info("Clean up file caches");
            fileService.TryCleanDirectory(tradeStatisticCacheFolderPathService.GetStatisticCacheFolder());
            // Set only after the clean call returns, so an exception from it leaves the flag false
            // and the next construction tries again.
            cleanupFileCachesMemento.WasCleanedUp = true;
        }
    }
}
