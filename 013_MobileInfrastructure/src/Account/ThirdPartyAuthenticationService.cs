/*
 * Signs the user into CId with a token from Facebook, Google or Apple. Each public entry point
 * records its registration method in a shared service, awaits its own provider's token request,
 * and passes the result down one common path. If the token request fails, its error is returned
 * wrapped in a CIdAuthenticationResult. If it succeeds, the token, its type and the keep-logged-in
 * flag go to the connection manager, and that outcome becomes the result.
 */
using System.Threading.Tasks;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Domain.CId;
using Mobile.Domain.CId.ThirdPartyAuthentication;
using Mobile.Infrastructure.Extensions;
using Mobile.ViewModels.CId;

namespace Mobile.Infrastructure.Account
{
  [Export(InstanceKind.Single, typeof(IThirdPartyAuthenticationService))]
  public class ThirdPartyAuthenticationService : IThirdPartyAuthenticationService
  {
    /// <summary>
    /// Static logger shared by all instances; only the Facebook token request and the CId token
    /// exchange write log lines.
    /// </summary>
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ThirdPartyAuthenticationService");

    private readonly IConnectionManager _connectionManager;
    private readonly ICurrentRegistrationMethodService _currentRegistrationMethodService;
    private readonly IFacebookTokenProvider _facebookTokenProvider;
    private readonly IGoogleTokenProvider _googleTokenProvider;
    private readonly IAppleTokenProvider _appleTokenProvider;

    public ThirdPartyAuthenticationService(
      IFacebookTokenProvider facebookTokenProvider,
      IGoogleTokenProvider googleTokenProvider,
      IAppleTokenProvider appleTokenProvider,
      IConnectionManager connectionManager,
      ICurrentRegistrationMethodService currentRegistrationMethodService)
    {
      _googleTokenProvider = googleTokenProvider;
      _appleTokenProvider = appleTokenProvider;
      _connectionManager = connectionManager;
      _facebookTokenProvider = facebookTokenProvider;
      _currentRegistrationMethodService = currentRegistrationMethodService;
    }

    public async Task<CIdAuthenticationResult> LoginWithFacebookAsync(bool keepLoggedIn)
    {
      // Set before the token request starts and never cleared in this class, so a failed login
      // still leaves this method recorded.
      _currentRegistrationMethodService.RegistrationMethod = CIdAccountRegistrationMethod.Facebook;
        
      _logger.Info("Begin await RequestToken");
      RequestExternalTokenResult requestTokenResult = await _facebookTokenProvider.RequestToken();
      _logger.Info("End await RequestToken");

      return await HandleThirdPartyAuthenticationResult(ExternalTokenType.Facebook, requestTokenResult, keepLoggedIn);
    }

    public async Task<CIdAuthenticationResult> LoginWithGoogleAccountAsync(bool keepLoggedIn)
    {
      _currentRegistrationMethodService.RegistrationMethod = CIdAccountRegistrationMethod.Google;

      RequestExternalTokenResult requestTokenResult = await _googleTokenProvider.RequestToken();
      return await HandleThirdPartyAuthenticationResult(ExternalTokenType.Google, requestTokenResult, keepLoggedIn);
    }

    public async Task<CIdAuthenticationResult> LoginWithAppleAccountAsync(bool keepLoggedIn)
    {
      _currentRegistrationMethodService.RegistrationMethod = CIdAccountRegistrationMethod.Apple;

      var requestTokenResult = await _appleTokenProvider.RequestToken();
      return await HandleThirdPartyAuthenticationResult(ExternalTokenType.Apple, requestTokenResult, keepLoggedIn);
    }

    private async Task<CIdAuthenticationResult> HandleThirdPartyAuthenticationResult(
      ExternalTokenType tokenType,
      RequestExternalTokenResult tokenResult,
      bool keepLoggedIn)
    {
      if (tokenResult.Succeed)
      {
        // Only reached when Succeed is true, so tokenResult.Token is passed on without any further
        // check.
        return await LoginToCIdWithExternalToken(tokenType, tokenResult.Token, keepLoggedIn);
      }

      // No CId request is made on this path; the provider's error is returned as it was received.
      return new CIdAuthenticationResult(tokenResult.Error);
    }

    private async Task<CIdAuthenticationResult> LoginToCIdWithExternalToken(
      ExternalTokenType tokenType,
      string token,
      bool keepLoggedIn)
    {
      _logger.Info("Begin await LoginToCIdWithExternalToken");
      var tokenAuthenticationResult = await _connectionManager.LoginToCIdWithExternalToken(token, tokenType, keepLoggedIn).AsTaskWithoutException();
      _logger.Info($"End await LoginToCIdWithExternalToken. {nameof(tokenAuthenticationResult)}: {tokenAuthenticationResult.FormatForLog()}");


      // A success is replaced by a fresh CreateSuccess value, so callers never get the connection
      // manager's own success object. A failure is returned unchanged and keeps its error details.
      if (tokenAuthenticationResult.Succeed)
      {
        return CIdAuthenticationResult.CreateSuccess();
      }

      return tokenAuthenticationResult;
    }
  }
}
