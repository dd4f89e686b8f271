/*
 * Demo-account logging strategy exported as a singleton; its success hook has an empty body, so
 * the login number is ignored.
 */
using Common.Infrastructure.Connection.CreateAccount;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Account
{
  [Export(InstanceKind.Single, typeof(ICreateDemoAccountLoggerStrategy))]
  public class CreateDemoAccountLoggerStrategy : ICreateDemoAccountLoggerStrategy
  {
    public void LogAccountCreatedSuccessfully(long login)
    {
    }
  }
}
