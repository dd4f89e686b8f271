/*
 * Live-account logging strategy exported as a singleton; its success hook has an empty body, so
 * the login number is ignored.
 */
using Common.Infrastructure.Connection.CreateAccount;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Account
{
  [Export(InstanceKind.Single, typeof(ICreateLiveAccountLoggerStrategy))]
  public class CreateLiveAccountLoggerStrategy : ICreateLiveAccountLoggerStrategy
  {
    public void LogAccountCreatedSuccessfully(long login)
    {
    }
  }
}
