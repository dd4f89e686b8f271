using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Application.Configuration;

namespace Common.Connection.Implementation.Log
{
    /// <summary>
    /// Builds the log text of a protobuf object only when ToString is called: the type name, then
    /// the fields the object logs itself, in full when verbose logging or development features
    /// are on.
    /// </summary>
    public sealed class PostponedStringBuilderWrapper
    {
        private readonly object _protobufObject;
        private readonly IShowDevelopmentFeatures _showDevelopmentFeatures;
        private readonly IVerboseLoggingProvider _verboseLoggingProvider;

        public PostponedStringBuilderWrapper(object protobufObject, IShowDevelopmentFeatures showDevelopmentFeatures,
            IVerboseLoggingProvider verboseLoggingProvider)
        {
            _protobufObject = protobufObject;
            _showDevelopmentFeatures = showDevelopmentFeatures;
            _verboseLoggingProvider = verboseLoggingProvider;
        }

        public override string ToString()
        {
            if (_protobufObject == null)
            {
                return "null";
            }
            var name = _protobufObject.GetType().Name;
            if (!(_protobufObject is ILoggableProtoObject loggableProtoObject))
            {
                return name;
            }
            var isFullLog = _verboseLoggingProvider.IsFullLogEnabled || _showDevelopmentFeatures.ShowDevelopmentFeatures;
            var builder = new ProtoLogBuilder(isFullLog);
            loggableProtoObject.Log(builder);
            return $"{name} {{{builder}}}";
        }
    }
}
