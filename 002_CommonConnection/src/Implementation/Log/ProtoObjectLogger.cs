/*
 * Supplies log arguments for proto objects as wrapper objects that carry the development-feature
 * and verbose-logging settings. The code that builds the text lives in
 * PostponedStringBuilderWrapper.
 */
using Common.Connection.Log;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Configuration;

namespace Common.Connection.Implementation.Log
{
    /// <summary>
    /// One instance serves both exported interfaces.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IProtoObjectLogger), typeof(IProtoLogBuilderSettingsService))]
    public class ProtoObjectLogger : IProtoObjectLogger, IProtoLogBuilderSettingsService
    {
        public ProtoObjectLogger(IShowDevelopmentFeatures showDevelopmentFeatures,
                                 IVerboseLoggingProvider verboseLoggingProvider)
        {
            _showDevelopmentFeatures = showDevelopmentFeatures;
            _verboseLoggingProvider = verboseLoggingProvider;
        }

        public object GetLogMessageFor(object protobufObject)
        {
            // Returns an object rather than a string. SentMessageLogHandler passes it to the
            // logger as a format argument.
            return new PostponedStringBuilderWrapper(protobufObject, _showDevelopmentFeatures, _verboseLoggingProvider);
        }

        private readonly IShowDevelopmentFeatures _showDevelopmentFeatures;
        private readonly IVerboseLoggingProvider _verboseLoggingProvider;
    }
}
