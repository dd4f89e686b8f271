/*
 * Stores the create-account choices: currency, leverage, swap-free flag, arrangement type and
 * whether the advanced settings are expanded.
 */
using Common.Domain.Account;

namespace Mobile.ViewModels.Login
{
    public interface ICreateAccountPropertiesStorage
    {
        string Currency { get; set; }
        int Leverage { get; set; }
        bool IsSwapFree { get; set; }
        AccountArrangementType AccountArrangementType { get; set; }

        bool AreAdvancedSettingsExpanded { get; set; }
    }
}
