/*
 * Builds the array of start-copy rules for one strategy provider. It uses the selected account
 * provider and a value source of the selected account's plant status; that status is nullable, so
 * rules must handle a missing value.
 */
using Common.Domain.CId.Account;
using Common.Domain.Sizes;
using Common.Domain.ValueSources;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation
{
    public interface IStartCopyingRulesFactory
    {
        IStartCopyRule[] CreateRules(
            IStrategyProvider strategyProvider, 
            ISelectedAccountProvider selectedAccountProvider,
            IValueSource<PlantStatus?> selectedAccountPlantStatusValueSource);
    }
}
