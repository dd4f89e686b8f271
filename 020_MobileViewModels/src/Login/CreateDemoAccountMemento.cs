/*
 * Memento type for the demo form; it adds nothing to the shared base fields.
 */
using Common.Domain.Account;

namespace Mobile.ViewModels.Login
{
    public class CreateDemoAccountMemento : CreateTradingAccountMementoBase
    {
    }
}
