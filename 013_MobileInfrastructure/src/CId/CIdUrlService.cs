/*
 * Builds links to the account settings pages (credentials, overview and sessions) on the SSO host.
 * Each link gets a query string with a fresh session id and a one-time auth token, both fetched
 * over the main CId connection. Each public method only picks a path and hands it to one shared
 * helper. The helper sends the session-id request and then the token request, and returns an error
 * result as soon as either fails. The host comes from the standard hub configuration when the
 * proxy list is in use, and from the custom CId settings otherwise.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Hub.Configurations;
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.Configurations;
using Common.Domain.Connection.Tasks;
using Common.Infrastructure.Connection.QualityStatistics;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.CId.Configurations;
using Common.Domain.Extensions;

namespace Mobile.Infrastructure.CId
{
	[Export(InstanceKind.Single, typeof(ICIdUrlService))]
	public class CIdUrlService : ICIdUrlService
	{
		private readonly ICIdConnectionConfiguration _cidConnectionConfiguration;
		private readonly ICIdMainConnectionManager _cIdMainConnectionManager;

		public CIdUrlService(ICIdConnectionConfiguration cidConnectionConfiguration, ICIdMainConnectionManager cIdMainConnectionManager)
		{
			// The service must be constructed on the main thread; the assert enforces this when
			// the instance is created.
			ThreadAssert.IsMain();

			_cidConnectionConfiguration = cidConnectionConfiguration;
			_cIdMainConnectionManager = cIdMainConnectionManager;
		}

		/// <summary>
		/// Recomputed on every access, so a change to the configuration or to UseProxyList shows up
		/// in the next link. The trailing slash lets the relative paths below be appended directly:
		/// "x" becomes "x/", then "x/my/settings/sessions".
		/// </summary>
		private string HomeUrl =>
			AddTrailingSlashIfNeeded(_cidConnectionConfiguration.UseProxyList
				? _cidConnectionConfiguration.StandardHubConfiguration.SSOUrl
				: _cidConnectionConfiguration.CustomCIdSettings.SSOUrl);

		private string ManageCredentialsUrl => HomeUrl + "my/settings/credentials";

		private string ManagePellaroUrl => HomeUrl + "my/settings/overview";

		private string ManageSessionUrl => HomeUrl + "my/settings/sessions";

		public Task<GetUrlActionResult> GetManageCredentialsUrl(IPublicCancellationToken publicCancellationToken)
		{
			return GetUrlWithOneTimeTokenAndSessionId(ManageCredentialsUrl, publicCancellationToken);
		}

		public Task<GetUrlActionResult> GetManagePellaroUrl(IPublicCancellationToken publicCancellationToken)
		{
			return GetUrlWithOneTimeTokenAndSessionId(ManagePellaroUrl, publicCancellationToken);
		}

		public Task<GetUrlActionResult> GetManageSessionUrl(IPublicCancellationToken publicCancellationToken)
		{
			return GetUrlWithOneTimeTokenAndSessionId(ManageSessionUrl, publicCancellationToken);
		}

		private static string AddTrailingSlashIfNeeded(string url)
		{
			// A url already ending in '/' is returned as is, so "x/" never becomes "x//". Any
			// other url, such as "x", gets exactly one slash appended.
			return url.IsNullOrEmpty() || url[url.Length - 1] != '/' ? url + "/" : url;
		}

		private async Task<GetUrlActionResult> GetUrlWithOneTimeTokenAndSessionId(string baseUrl, IPublicCancellationToken publicCancellationToken)
		{
			// Readiness is awaited before each of the two requests, not just once, so the second
			// request also waits for the connection to be ready.
			await _cIdMainConnectionManager.ReadyAsync(publicCancellationToken);

			var protoCHGetSessionIdResRequestResult = await _cIdMainConnectionManager.SendRequestAsTask<ProtoCHGetSessionIdRes>(new ProtoCHGetSessionIdReq(), publicCancellationToken);

			if (!protoCHGetSessionIdResRequestResult.Succeed)
			{
				return new GetUrlActionResult(protoCHGetSessionIdResRequestResult.Error);
			}

			await _cIdMainConnectionManager.ReadyAsync(publicCancellationToken);

			var result = await _cIdMainConnectionManager.SendRequestAsTask<ProtoCIDGetOneTimeAuthTokenRes>(new ProtoCIDGetOneTimeAuthTokenReq(), publicCancellationToken);

			if (!result.Succeed)
			{
				return new GetUrlActionResult(result.Error);
			}

			// The session id comes from the first response and the token from the second. Both
			// requests must succeed before a link is produced.
			return CreateSuccessResult(protoCHGetSessionIdResRequestResult.Response.SessionId, result.Response.OneTimeAuthToken, baseUrl);
		}

		private static GetUrlActionResult CreateSuccessResult(string sessionId, string oneTimeToken, string baseUrl)
		{
			// Only sessionId is passed through Uri.EscapeDataString here; product is the fixed
			// value "mobile".
			string queryString = new QueryStringBuilder()
								.Add("product", "mobile")
								.Add("oneTimeAuthToken", oneTimeToken)
								.Add("sessionId", Uri.EscapeDataString(sessionId))
								.ToString();
			// The result carries the full link in the form base + "?" + query.
			return new GetUrlActionResult(baseUrl + "?" + queryString, null, null);
		}
	}
}
