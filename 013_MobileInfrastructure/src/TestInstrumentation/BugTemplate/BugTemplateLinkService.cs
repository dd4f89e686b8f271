/*
 * Builds a prefilled new-issue link for a bug tracker from build and device details.
 * CreateBugTemplateLink shortens the version and URL-encodes the configuration and device values.
 * It inserts them into a pre-encoded description template and joins the query parameters with
 * ampersands. Finally it appends tracker commands that carry the two-component version.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Mobile.ViewModels.TestTools.BugTemplate;

namespace Mobile.Infrastructure.TestInstrumentation.BugTemplate
{
	[Export(InstanceKind.Single, typeof(IBugTemplateLinkService))]
    public class BugTemplateLinkService : IBugTemplateLinkService
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IDeviceInfoService _deviceInfoService;

        public BugTemplateLinkService(IBuildConfiguration buildConfiguration, IDeviceInfoService deviceInfoService)
        {
            _buildConfiguration = buildConfiguration;
            _deviceInfoService = deviceInfoService;
        }

        public string CreateBugTemplateLink()
        {
            var fullVersion = _buildConfiguration.Version;
            var versionParts = fullVersion.Split(".");
            if (versionParts.Length == 4)
            {
                fullVersion = versionParts[0] + "." + versionParts[1] + "." + versionParts[3];
            }

            // These values are URL-encoded so that spaces and reserved characters survive in the
            // query. Platform and OS version are joined with a plus, which decodes to a space.
            var appName = WebUtility.UrlEncode(_buildConfiguration.BrokerInfo.BrokerName);
            var revision = WebUtility.UrlEncode(_buildConfiguration.RevisionNumber);
            var artifactVersion = _buildConfiguration.TwoComponentVersion;
            var device = WebUtility.UrlEncode(_deviceInfoService.PhoneModel);
            var os = WebUtility.UrlEncode(_deviceInfoService.Platform) + "+" + WebUtility.UrlEncode(_deviceInfoService.OsVersion);

            // The template is already percent-encoded and has sections for environment,
            // preconditions, steps to reproduce, actual result and expected result. Only the
            // environment section receives values.
            var description = $"%3D%3D%3D%3DEnvironment%3D%3D%3D%3D%0A%0A" +
                              $"Build+version%3A+*{fullVersion}*%0A" +
                              $"App+name%3A+*{appName}*%0A" +
                              $"OS+version%3A+*{os}*%0A" +
                              $"Device%3A+*{device}*%0A" +
                              $"Revision%3A+*{revision}*%0A%0A" +
                              $"%3D%3D%3D%3DPreconditions%3D%3D%3D%3D%0A%0A" +
                              $"-%0A" +
                              $"-%0A%0A" +
                              $"%3D%3D%3D%3DSteps+to+reproduce%3D%3D%3D%3D%0A%0A" +
                              $"%23%0A" +
                              $"%23%0A%0A" +
                              $"%3D%3D%3D%3DActual+result%3D%3D%3D%3D%0A%0A" +
                              $"%7Bcode%7Dlog%7Bcode%7D%0A%0A" +
                              $"or%0A%0A" +
                              $"%21Image.png%21+or+%5Bfile%3Avideo.mp4%5D%0A%0A" +
                              $"%3D%3D%3D%3DExpected+result%3D%3D%3D%3D%0A%0A" +
                              $"...";

            // Values are not encoded again when joined below, so the description and summary must
            // already be in encoded form.
            var dictionary = new Dictionary<string, string>
                             {
                                 {"project", "CTXM"},
                                 {"clearDraft", "true"},
                                 {"description", description},
                                 {"summary", "Issue+..."}
                             };

            var dictionaryString = string.Join("&", dictionary.Select(pair => pair.Key + "=" + pair.Value));

            // Each c parameter is one tracker command, and the artifact version is inserted
            // unencoded. The string begins with an ampersand so that it follows the joined
            // dictionary pairs directly.
            var commands = $"&c=Priority+Normal&c=Type+Bug&c=State+TODO&c=Platform+Android+Platform+IOS&c=Desired+Fix+Version+{artifactVersion}&c=Source+Version+{artifactVersion}";

            return $"https://tracker.example/newIssue?{dictionaryString}{commands}";
        }
    }
}
