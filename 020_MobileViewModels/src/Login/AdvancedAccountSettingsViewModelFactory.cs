/*
 * A singleton factory that creates an advanced-settings view model for each call. It supplies the
 * swap-free provider it received once, and passes the per-call settings, leverage source,
 * default-leverage provider and storage through unchanged.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Login;
using Common.ViewModels.Login;
using Common.Domain.Account;
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Login
{
    [Export(InstanceKind.Single, typeof(IAdvancedAccountSettingsViewModelFactory))]
    public class AdvancedAccountSettingsViewModelFactory : IAdvancedAccountSettingsViewModelFactory
    {
        private readonly IIsSwapFreeEnabledProvider _swapFreeEnabledProvider;

        public AdvancedAccountSettingsViewModelFactory(IIsSwapFreeEnabledProvider swapFreeEnabledProvider)
        {
            _swapFreeEnabledProvider = swapFreeEnabledProvider;
        }

        public IAdvancedAccountSettingsViewModel Create(Mobile.Domain.Account.ICreateAccountSettings settings,
            IValueSource<int[]> leveragesValueSource, ICreateAccountDefaultLeverageProvider createAccountDefaultLeverageProvider, ICreateAccountPropertiesStorage propertiesStorage)
        {
            // The constructor takes storage before the swap-free provider, so the arguments are
            // reordered here, not passed in the order they were received.
            return new AdvancedAccountSettingsViewModel(settings, leveragesValueSource, propertiesStorage,
                _swapFreeEnabledProvider, createAccountDefaultLeverageProvider);
        }
    }
}
