using System;

namespace Mobile.Infrastructure.AgreementConfirm
{
  /// <summary>
  /// Asks the user to confirm the EULA whenever the server lists it as pending. It works from its
  /// creation on, so resolving it once is enough.
  /// </summary>
  public interface IEulaConfirmationService : IDisposable
  {
  }
}
