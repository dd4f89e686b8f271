/*
 * Memento type for the live form; it only inherits the shared base fields.
 */
using Common.Domain.Account;

namespace Mobile.ViewModels.Login
{
    public class CreateLiveAccountMemento : CreateTradingAccountMementoBase
    {
    }
}
