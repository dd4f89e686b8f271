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
            var builder = new ProtoLogBuilder(_protobufObject, _showDevelopmentFeatures, _verboseLoggingProvider);
            (_protobufObject as ILoggableProtoObject)?.Log(builder);
            return builder.Build();
        }
    }
}
