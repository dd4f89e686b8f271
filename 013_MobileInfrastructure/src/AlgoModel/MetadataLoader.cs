/*
 * Scans the assembly containing SimpleMovingAverageIndicator with the reflection metadata
 * extractor and returns the results as an IndicatorMetadata array. The scan runs on the
 * thread-pool scheduler, so the caller receives a task instead of blocking.
 */
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Tasks;
using Mobile.AlgoModel;
using Mobile.AlgoModel.PluginSystem.Metadata;
using Mobile.CrossDomain.Metadata;
using Common.Indicators;

namespace Mobile.Infrastructure.AlgoModel
{
    [Export(InstanceKind.Single, typeof(IMetadataLoader))]
    public class MetadataLoader : IMetadataLoader
    {
        private readonly IReflectionMetadataExtractor _metadataExtractor;
        private readonly ITaskSchedulersProvider _taskSchedulersProvider;

        public MetadataLoader(IReflectionMetadataExtractor metadataExtractor, 
          ITaskSchedulersProvider taskSchedulersProvider)
        {
            _metadataExtractor = metadataExtractor;
            _taskSchedulersProvider = taskSchedulersProvider;
        }

        public Task<IndicatorMetadata[]> Load()
        {
            // With CancellationToken.None, the scan cannot be cancelled once it is queued.
            return Task.Factory.StartNew(() =>
            {
                Assembly indicatorsAssembly = typeof(SimpleMovingAverageIndicator).Assembly;
                // Items left after ExceptNull are cast one by one; any item that is not
                // IndicatorMetadata makes Cast throw, and the returned task faults.
                return _metadataExtractor.GetAlgoMetadata(indicatorsAssembly).ExceptNull().Cast<IndicatorMetadata>().ToArray();
            }, CancellationToken.None, TaskCreationOptions.None, _taskSchedulersProvider.ThreadPool);
        }
    }
}
