/*
 * Turns a KYC GUI settings response into a domain settings object with its version. The settings
 * bytes are first inflated. If inflating throws, the raw bytes are used as they are, so both
 * zipped and unzipped payloads reach the formatter.
 */
using System;
using Common.Infrastructure.Server.GuiSettings.Infrastructure;
using Common.Infrastructure.Services;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.GuiSettings.Kyc;

namespace Common.Infrastructure.Server.ProfileManagement
{
	[Export(InstanceKind.Single, typeof(IKycGuiSettingsInfoTranslator))]
	public class KycGuiSettingsInfoTranslator : IKycGuiSettingsInfoTranslator
	{
		private readonly IGuiSettingsFormatter<KycGuiSettings> _guiSettingsFormatter;
		private readonly IZipArchiverService _zipArchiverService;

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("KycGuiSettingsInfoTranslator");

		public KycGuiSettingsInfoTranslator(IGuiSettingsFormatter<KycGuiSettings> guiSettingsFormatter, IZipArchiverService zipArchiverService)
		{
			_guiSettingsFormatter = guiSettingsFormatter;
			_zipArchiverService = zipArchiverService;
		}

		public KycGuiSettingsInfo ToDomain(ProtoCIDGetGuiSettingsRes proto)
		{
			byte[] bytesInInflatedForm;

			try
			{
				// Even though the request asks for zipped settings, the payload may arrive
				// uncompressed.
				bytesInInflatedForm = _zipArchiverService.UnzipBytesViaInflater(proto.Settings);
			}
			catch(Exception exception)
			{
				_logger.Warn($"Possibly, unzipped settings was received.\n {exception}");
				// Fallback: the raw bytes go to the formatter unchanged. If they are not valid
				// settings either, Deserialize is the call that fails.
				bytesInInflatedForm = proto.Settings;
			}
			// Only the settings bytes are deserialized. The version is copied straight from the
			// response.
			var settingsInDomainForm = _guiSettingsFormatter.Deserialize(bytesInInflatedForm);

			return new KycGuiSettingsInfo
			{
				Version = proto.CurrentVersion,
				Settings = settingsInDomainForm
			};
		}
	}
}
