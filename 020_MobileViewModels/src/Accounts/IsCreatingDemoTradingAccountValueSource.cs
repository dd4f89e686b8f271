/*
 * Binds the shared creation-flag logic to the demo account controller. The flag is therefore true
 * only between a demo creation's Started event and its Failed or Succeeded event.
 */
using Common.Domain.Account;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Accounts
{
    [Export(InstanceKind.Single, typeof(IIsCreatingDemoTradingAccountValueSource))]
    public class IsCreatingDemoTradingAccountValueSource : IsCreatingTradingAccountValueSourceBase, IIsCreatingDemoTradingAccountValueSource
    {
        public IsCreatingDemoTradingAccountValueSource(ICreateDemoTraderAccountController createAccountController)
            : base(createAccountController)
        {
        }
    }
}
