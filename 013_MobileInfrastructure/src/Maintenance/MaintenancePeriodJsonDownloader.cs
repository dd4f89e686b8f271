/*
 * Downloads the maintenance period JSON from the configured MaintenanceUrl and turns it into a
 * MaintenancePeriodInfo. A null download and a failed parse both end as null, so callers must
 * treat null as no period information. Any exception thrown by the download itself is not caught
 * here and reaches the caller.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Common.Domain.Application.Configuration;
using Common.Domain.JsonSerialization;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Infrastructure.Services;
using Common.Infrastructure.Server.Connection.Maintenance;
using Core.Connection.Protobuf.JavaMirror;
using Core.Container;

namespace Mobile.Infrastructure.Maintenance
{
    [Export(InstanceKind.Single, typeof(IMaintenancePeriodJsonDownloader))]
    public class MaintenancePeriodJsonDownloader : IMaintenancePeriodJsonDownloader
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("MaintenancePeriodJsonDownloader");

        private readonly IDownloadService _downloadService;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IDevFailService _devFailService;
        private readonly IJsonSerializationService _jsonSerializationService;

        public MaintenancePeriodJsonDownloader(IDownloadService downloadService,
            IBuildConfiguration buildConfiguration, IDevFailService devFailService,
            IJsonSerializationService jsonSerializationService)
        {
            _downloadService = downloadService;
            _buildConfiguration = buildConfiguration;
            _devFailService = devFailService;
            _jsonSerializationService = jsonSerializationService;
        }
        
        public async Task<IMaintenancePeriodInfo> GetPeriodInfo(IPublicCancellationToken cancellationToken)
        {
            _logger.Info("Downloading maintenance period json");
            
            var json = await _downloadService.DownloadAsStringAsync(_buildConfiguration.MaintenanceUrl, cancellationToken);
            
            // The raw text is logged before the null check; a null download logs just the prefix,
            // because string concatenation treats null as empty.
            _logger.Info("maintenance period json: " + json);

            if (json == null)
            {
                return null;
            }

            try
            {
                // Deserializes into the concrete MaintenancePeriodInfo, which is returned through
                // the interface.
                return _jsonSerializationService.Deserialize<MaintenancePeriodInfo>(json);
            }
            catch (Exception exc)
            {
                // Parse errors go to the dev-fail service, and when that call returns, the method
                // gives null instead of throwing.
                _devFailService.FailIfNeeded("Exception during deserialize maintenance period json", exc);
                
                return null;
            }
        }
    }
}
