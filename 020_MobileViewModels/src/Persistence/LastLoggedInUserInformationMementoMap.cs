/*
 * Maps all seven memento properties, each to a key with the same name. Plain values use Map, while
 * the two nullable enum properties use MapNullableIntEnum instead.
 */
using Common.Domain.Account;
using Core.Mapper.Configuration;
using Core.Mapper.Converters;

namespace Mobile.ViewModels.Persistence
{
    public class LastLoggedInUserInformationMementoMap : ClassMap<LastLoggedInUserInformationMemento>
    {
        public LastLoggedInUserInformationMementoMap()
        {
            // Saved data is matched on these key strings, so a key must stay fixed even if its
            // property is renamed.
            Map("AccountName", x => x.AccountName, (x, value) => x.AccountName = value);
            Map("Login", x => x.Login, (x, value) => x.Login = value);
            Map("IsSwapFree", x => x.IsSwapFree, (x, value) => x.IsSwapFree = value);
            MapNullableIntEnum("EnvironmentType", x => x.EnvironmentType, (x, value) => x.EnvironmentType = value);
            Map("DepositAssetClassName", x => x.DepositAssetClassName, (x, value) => x.DepositAssetClassName = value);
            MapNullableIntEnum("AccountType", x => x.AccountType, (memento, type) => memento.AccountType = type);
            Map("IsLimittedRisk", memento => memento.IsLimittedRisk, (memento, b) => memento.IsLimittedRisk = b);
        }
    }
}
