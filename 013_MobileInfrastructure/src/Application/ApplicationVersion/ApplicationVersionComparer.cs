/*
 * Decides whether the running application's version string is at least the server-supplied
 * version. Both strings are parsed into three-part versions and compared by major, then minor,
 * then build. A string that fails to parse is logged and makes the check pass, so malformed input
 * never reports a mismatch.
 */
using JetBrains.Annotations;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Application.ApplicationVersion
{
	[Export(InstanceKind.Single, typeof(IApplicationVersionComparer))]
	public class ApplicationVersionComparer : IApplicationVersionComparer
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ApplicationVersionComparer));

		/// <summary>
		/// Checks that application version is not older then api version,
		/// i.e. applicationVersion >= apiVersion
		/// </summary>
		/// <param name="applicationVersion">Application's version to compare</param>
		/// <param name="apiVersion">API version</param>
		public bool CheckApplicationVersion(string applicationVersion, string apiVersion)
		{
			if (!ApplicationVersionParser.TryParse(applicationVersion, out var parsedAppVersion))
			{
				_logger.Error("Can not parse mobile application version.");
				return true;
			}

			if (!ApplicationVersionParser.TryParse(apiVersion, out var parsedApiVersion))
			{
				_logger.Error("Can not parse server version.");
				return true;
			}

			return IsApplicationVersionCompatibleWithApiVersion(parsedAppVersion, parsedApiVersion);
		}

		/// <summary>
		/// Worked cases: app 2.0.0 against api 1.9.9 returns true at the major step; 1.5.0 against
		/// 1.4.9 returns true at the minor step; 1.4.2 against 1.4.3 reaches the build step and
		/// returns false; equal versions return true because build uses &gt;=.
		/// </summary>
		private static bool IsApplicationVersionCompatibleWithApiVersion(
			[NotNull] ApplicationVersion applicationVersion,
			[NotNull] ApplicationVersion apiVersion)
		{
			if (applicationVersion.Major > apiVersion.Major)
			{
				return true;
			}

			if (applicationVersion.Major == apiVersion.Major)
			{
				if (applicationVersion.Minor > apiVersion.Minor)
				{
					return true;
				}

				if (applicationVersion.Minor == apiVersion.Minor && applicationVersion.Build >= apiVersion.Build)
				{
					return true;
				}	
			}
			
			return false;
		}
	}
}
