using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Application.Configuration;

namespace Common.Connection.Implementation.Log
{
    /// <summary>
    /// Writes the fields of a protobuf object as "name: value" pairs. Lists show their items when
    /// asked to or when the full log is on, else only their count.
    /// </summary>
    internal sealed class ProtoLogBuilder : IProtoLogBuilder
    {
        private readonly bool _isFullLog;
        private readonly List<string> _properties = new List<string>();
        private readonly object _protoObject;

        /// <summary>
        /// For one object, in full when verbose logging or development features are on; Build
        /// gives its log text.
        /// </summary>
        public ProtoLogBuilder(object protoObject, IShowDevelopmentFeatures showDevelopmentFeatures, IVerboseLoggingProvider verboseLoggingProvider)
        {
            _isFullLog = verboseLoggingProvider.IsFullLogEnabled || showDevelopmentFeatures.ShowDevelopmentFeatures;
            _protoObject = protoObject;
        }

        public IProtoLogBuilder Property<T>(T value, string name)
        {
            _properties.Add($"{name}: {value}");
            return this;
        }

        public IProtoLogBuilder Property<T>(T value, bool isSet, string name)
        {
            return isSet ? Property(value, name) : this;
        }

        public IProtoLogBuilder ListProperty(IEnumerable list, string name, ListPropertyOptions options = ListPropertyOptions.Default)
        {
            var items = list?.Cast<object>().ToArray() ?? new object[0];
            var showItems = options == ListPropertyOptions.LogItems || (options != ListPropertyOptions.LogCount && _isFullLog);
            _properties.Add(showItems
                ? $"{name}: [{string.Join(", ", items)}]"
                : $"{name}: {items.Length} items");
            return this;
        }

        /// <summary>
        /// The object's type name, then the fields written so far; an object that logs no field
        /// gives its name alone.
        /// </summary>
        public string Build()
        {
            if (_protoObject == null)
            {
                return "null";
            }

            var name = _protoObject.GetType().Name;
            return _protoObject is ILoggableProtoObject ? $"{name} {{{this}}}" : name;
        }

        public override string ToString()
        {
            return string.Join(", ", _properties);
        }
    }
}
