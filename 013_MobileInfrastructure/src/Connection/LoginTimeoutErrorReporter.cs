/*
 * Watches login errors from the main cID connection and reports an error entry when a hub
 * connection times out while an authentication screen is on top. The handler is attached in the
 * constructor and detached in Dispose, so the single instance listens for its whole lifetime.
 */
using Common.Connection;
using Common.Domain.Connection;
using Common.Domain.CId;
using Common.Domain.Repositories.Account;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Infrastructure.Connection.ValueSources;
using System;

namespace Mobile.Infrastructure.Connection
{
  [Export(InstanceKind.Single, typeof(LoginTimeoutErrorReporter))]
  public class LoginTimeoutErrorReporter : IDisposable
  {
    private const string CidConnectionExceedsThresholdMessage = "CID connection exceeds threshold";
    private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
    private readonly IErrorReporter _logger;
    private readonly IAuthenticationViewModelShownValueSource _authenticationViewModelShownValueSource;

    public LoginTimeoutErrorReporter(
      ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
      IAuthenticationViewModelShownValueSource authenticationViewModelShownValueSource,
      IErrorReporter logger)
    {
      _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
      _authenticationViewModelShownValueSource = authenticationViewModelShownValueSource;
      _logger = logger;
      cIdMainConnectionStatusProvider.LoginError += OnLoginError;
    }

    private void OnLoginError(Error error)
    {
      // Errors raised while no authentication screen is shown are not reported, even when they
      // would pass the check below.
      if (!_authenticationViewModelShownValueSource.Value)
      {
        return;
      }

      // Only a HubConnectionError with TimeoutExpired set counts. Any other error type, or a hub
      // error without a timeout, is dropped.
      if (error is HubConnectionError hubConnectionError && hubConnectionError.TimeoutExpired)
      {
        _logger.Error(CidConnectionExceedsThresholdMessage);
      }
    }

    public void Dispose()
    {
      _cIdMainConnectionStatusProvider.LoginError -= OnLoginError;
    }
  }
}
