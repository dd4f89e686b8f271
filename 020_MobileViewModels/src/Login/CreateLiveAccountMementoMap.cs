/*
 * Registers, for the mapper, how each CreateLiveAccountMemento property is read and written by
 * name. AccountArrangementType goes through MapIntEnum and the other four through Map.
 */
using Core.Mapper.Configuration;

namespace Mobile.ViewModels.Login
{
    public class CreateLiveAccountMementoMap: ClassMap<CreateLiveAccountMemento>
    {
        public CreateLiveAccountMementoMap()
        {
            // Keys come from nameof on the base class, so renaming a base property also changes
            // its stored key.
            Map(nameof(CreateTradingAccountMementoBase.Currency), x => x.Currency, (x, value) => x.Currency = value);
            Map(nameof(CreateTradingAccountMementoBase.Leverage), x => x.Leverage, (x, value) => x.Leverage = value);
            Map(nameof(CreateTradingAccountMementoBase.IsSwapFree), x => x.IsSwapFree, (x, value) => x.IsSwapFree = value);
            Map(nameof(CreateTradingAccountMementoBase.AreAdvancedSettingsExpanded), x => x.AreAdvancedSettingsExpanded, (x, value) => x.AreAdvancedSettingsExpanded = value);
            MapIntEnum(nameof(CreateTradingAccountMementoBase.AccountArrangementType), x => x.AccountArrangementType, (x, value) => x.AccountArrangementType = value);
        }
    }
}
