/*
 * Describes one algo type by name, metadata, assembly manager and type id, and tells listeners
 * when these change. Update refuses new metadata while IsLocked and raises ChangeFailed; otherwise
 * it sets Metadata, which raises PropertyChanged if the instance differs, logs line types for
 * indicator metadata, then raises Changed with the previous metadata. Setting TypeId raises
 * TypeIdChanged only when the key differs.
 */
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Mobile.AlgoModel.PluginSystem;
using Mobile.CrossDomain.Metadata;
using System;
using System.ComponentModel;
using System.Linq;

namespace Mobile.AlgoModel
{
    public class AlgoType : INotifyPropertyChanged
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("AlgoType");

        private static readonly PropertyChangedEventArgs _metadataChangedArgs = new PropertyChangedEventArgs(nameof(Metadata));
        private AlgoMetadata _metadata;
        private ITypeId _typeId;

        public AlgoType(string name, AlgoMetadata metadata, IAssemblyManager assemblyManager, ITypeId typeId)
        {
            Name = name;
            // Goes through the property setter, but nothing can be subscribed yet during
            // construction.
            Metadata = metadata;
            AssemblyManager = assemblyManager;
            _typeId = typeId;
        }

        public string Name { get; set; }
        public IAssemblyManager AssemblyManager { get; private set; }
        public AlgoMetadata Metadata
        {
            get
            {
                return _metadata;
            }
            private set
            {
                // Assigning the same metadata raises no PropertyChanged.
                if (_metadata == value)
                {
                    return;
                }
                _metadata = value;
                PropertyChanged.Raise(this, _metadataChangedArgs);
            }
        }

        public ITypeId TypeId
        {
            get
            {
                return _typeId;
            }
            set
            {
                // Compared by Key, so a new ITypeId object with the same key is dropped and the
                // old object kept; a null value throws here.
                if (_typeId.Key == value.Key)
                {
                    return;
                }

                _typeId = value;
                TypeIdChanged.Raise(this);
            }
        }

        public bool IsLocked { get; set; }

        public event Action<AlgoTypeChangedEventArgs> Changed;

        public event Action<AlgoTypeChangeFailedEventArgs> ChangeFailed;

        public event EventHandler TypeIdChanged;

        public bool Update(AlgoMetadata metadata)
        {
            if (IsLocked)
            {
                // The metadata stays unchanged; listeners receive the rejected metadata.
                ChangeFailed.Raise(new AlgoTypeChangeFailedEventArgs(this, metadata));
                return false;
            }

            var oldMetadata = Metadata;
            Metadata = metadata;

            LogIndicatorLines(metadata);

            // Changed fires on every unlocked update, even when the same metadata instance was
            // passed and PropertyChanged was skipped.
            Changed.Raise(new AlgoTypeChangedEventArgs(this, oldMetadata));
            return true;
        }

        private void LogIndicatorLines(AlgoMetadata metadata)
        {
            var indicatorMetadata = metadata as IndicatorMetadata;
            if (indicatorMetadata == null)
            {
                return;
            }

            // Line types joined with commas, e.g. "Line, Histogram".
            var lineTypes = string.Join(", ", indicatorMetadata.Lines.Select(l => l.Type));
            _logger.Info("Updating indicator meta data. Indicator: {0}, Lines: {1}.", indicatorMetadata, lineTypes);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public override string ToString()
        {
            return Name;
        }
    }
}
