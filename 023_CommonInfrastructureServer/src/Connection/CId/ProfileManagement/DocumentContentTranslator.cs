/*
 * Converts KYC document bytes to Base64 text for the protobuf layer and back. Malformed text
 * becomes a logged warning and a false result instead of an exception.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Infrastructure.Server.Connection.CId.ProfileManagement
{
	[Export(InstanceKind.Single, "ProfileManagement", typeof(IDocumentContentTranslator))]
	public sealed class DocumentContentTranslator : IDocumentContentTranslator
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("DocumentContentTranslator");

		public string ToProto(byte[] content)
		{
			return Convert.ToBase64String(content);
		}

		public bool TryTranslateToDomain(string base64String, out byte[] bytesContent)
		{
			try
			{
				bytesContent = Convert.FromBase64String(base64String);
			}
			catch (FormatException e)
			{
				// The out parameter gets an empty array, not null, so a caller that ignores the
				// false result still gets a usable value.
				bytesContent = new byte[0];
				_logger.Warn(e);
				return false;
			}
			return true;
		}
	}
}
