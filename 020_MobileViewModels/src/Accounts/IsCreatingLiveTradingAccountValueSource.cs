/*
 * Binds the shared creation-flag logic to the live account controller. The flag is therefore true
 * only between a live creation's Started event and its Failed or Succeeded event.
 */
using Common.Domain.Account;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Accounts
{
    [Export(InstanceKind.Single, typeof(IIsCreatingLiveTradingAccountValueSource))]
    public class IsCreatingLiveTradingAccountValueSource : IsCreatingTradingAccountValueSourceBase, IIsCreatingLiveTradingAccountValueSource
    {
        public IsCreatingLiveTradingAccountValueSource(ICreateLiveTraderAccountController createAccountController)
            : base(createAccountController)
        {
        }
    }
}
