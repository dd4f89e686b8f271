/*
 * Loads indicator metadata once, drops the entries that should stay hidden and turns each
 * remaining entry into an AlgoType. Every AlgoType shares the registry's assembly manager and gets
 * a Guid-based key. LoadAsync sets AlgoTypes and then marks the registry ready; on any loading
 * error AlgoTypes is set to an empty array instead, so AlgoTypes is assigned by the time IsReady
 * becomes true. GetAlgoType then maps a metadata object back to its AlgoType by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Indicators;
using Common.Indicators.Attributes;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading;
using Mobile.AlgoModel.PluginSystem.Metadata;
using Mobile.CrossDomain.Metadata;

namespace Mobile.AlgoModel.PluginSystem
{
    /// <summary>
    /// Single instance that becomes ready on the main thread once LoadAsync has finished, whether or not
    /// loading failed.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IIndicatorRegistry))]
    public class IndicatorRegistry : ReadyStatusProviderBase, IIndicatorRegistry
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(IndicatorRegistry));

        private readonly IAssemblyManager _assemblyManager;
        private readonly IMetadataLoader _metadataLoader;

        public IndicatorRegistry(
            IMetadataLoader metadataLoader,
            IAssemblyManager assemblyManager) : base(ThreadKind.Main)
        {
            _metadataLoader = metadataLoader;
            _assemblyManager = assemblyManager;
        }

        public async void LoadAsync()
        {
            try
            {
                IndicatorMetadata[] metadata = await _metadataLoader.Load();
                // The query is materialised once, so every enumeration of AlgoTypes returns the
                // same AlgoType objects.
                AlgoTypes = metadata
                    .Where(IsIndicatorVisible)
                    .Select(CreateAlgoType)
                    .ToArray();
            }
            catch (Exception exception)
            {
                // An empty array rather than null keeps AlgoTypes enumerable for consumers after a
                // failed load.
                AlgoTypes = new AlgoType[0];
                _logger.Error(exception, "Cannot load indicators' metadata");
            }

            _logger.Info("Indicators loaded");
            // Reached on success and failure alike, so readiness does not mean the load worked; an
            // empty AlgoTypes is what shows a failure.
            IsReady = true;
        }

        public IEnumerable<AlgoType> AlgoTypes { get; private set; }

        public AlgoType GetAlgoType(IIndicatorMetadata indicatorMetadata)
        {
            // Matches by reference, not by equality, so only the exact metadata instance taken
            // from this registry's AlgoTypes is found. Single throws if nothing matches or if more
            // than one entry does, and AlgoTypes is null until LoadAsync assigns it.
            return AlgoTypes.Single(t => ReferenceEquals(t.Metadata, indicatorMetadata));
        }

        /// <summary>
        /// Hides the additional-algorithms group and the trade volume index indicator; every other
        /// entry is shown.
        /// </summary>
        private static bool IsIndicatorVisible(IndicatorMetadata indicatorMetadata)
        {
            if (indicatorMetadata.Group == IndicatorGroupType.AdditionalAlgorithms)
                return false;

            if (indicatorMetadata.TypeFullName == typeof(TradeVolumeIndexIndicator).FullName)
                return false;

            return indicatorMetadata.Group != IndicatorGroupType.AdditionalAlgorithms;
        }

        private AlgoType CreateAlgoType(IndicatorMetadata metadata)
        {
            string name = metadata.Name;
            var key = new GuidTypeId(metadata.TypeGuid);

            return new AlgoType(name, metadata, _assemblyManager, key);
        }
    }
}
