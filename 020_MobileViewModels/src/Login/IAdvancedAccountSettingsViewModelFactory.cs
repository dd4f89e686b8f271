/*
 * Builds the advanced settings from the account settings, a value source of allowed leverages as
 * int arrays, a default leverage provider and a storage for the chosen properties.
 */
using Common.Domain.ValueSources;
using Mobile.Domain.Account;

namespace Mobile.ViewModels.Login
{
    public interface IAdvancedAccountSettingsViewModelFactory
    {
        IAdvancedAccountSettingsViewModel Create(ICreateAccountSettings settings,
                                                 IValueSource<int[]> leveragesValueSource,
                                                 ICreateAccountDefaultLeverageProvider createAccountDefaultLeverageProvider,
                                                 ICreateAccountPropertiesStorage propertiesStorage
        );
    }
}
