/*
 * Connection error for OAuth sign-in that carries only the generic localized connection error
 * message.
 */
using Common.Domain.Connection;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication
{
  public class OauthConnectionError : ConnectionError
  {
    #region Methods

    public OauthConnectionError() : base(MobileStrings.ConnectionError)
    {
    }

    #endregion
  }
}
