/*
 * Builds a log string for a protobuf object. It creates a ProtoLogBuilder with the
 * development-features and verbose-logging settings, lets the object write itself into the builder
 * when it implements ILoggableProtoObject, and then turns the built result into a string.
 */
using Common.Connection.Implementation.Log;
using Core.Connection.Protobuf.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Configuration;

namespace Mobile.Infrastructure.Blotter.Translators
{
	[Export(InstanceKind.Single, typeof(IProtoLogFormatter))]
	public class ProtoLogFormatter : IProtoLogFormatter
	{
		private readonly IShowDevelopmentFeatures _showDevelopmentFeatures;
		private readonly IVerboseLoggingProvider _verboseLoggingProvider;

		public ProtoLogFormatter(IShowDevelopmentFeatures showDevelopmentFeatures, IVerboseLoggingProvider verboseLoggingProvider)
		{
			_showDevelopmentFeatures = showDevelopmentFeatures;
			_verboseLoggingProvider = verboseLoggingProvider;
		}

		public string FormatForLog(object protoObject)
		{
			var builder = new ProtoLogBuilder(protoObject, _showDevelopmentFeatures, _verboseLoggingProvider);
			
			(protoObject as ILoggableProtoObject)?.Log(builder);

			// An object that does not implement ILoggableProtoObject still yields a string, but
			// that object writes nothing into the builder.
			return builder.Build().ToString();
		}
	}
}
