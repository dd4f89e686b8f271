/*
 * Declares how StrategyProvidersFilterSettingsMemento is persisted by the mapper. Each property is
 * bound to a string key with a getter and a setter. The eight enum-valued filter and sorting
 * options go through EnumToIntConverter for their enum type, so they are stored as integers. The
 * six from/to range bounds for commission rate, management fee and performance fee are mapped
 * without a converter.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Copy.Roi;

namespace Mobile.ViewModels.Persistence
{
    public class StrategyProvidersFilterSettingsMementoMap : ClassMap<StrategyProvidersFilterSettingsMemento>
    {
        public StrategyProvidersFilterSettingsMementoMap()
        {
            // The first argument is the stored key, separate from the lambdas that access the
            // property. Here each key matches its property name.
            Map("AccountType", t => t.AccountType, (t, value) => t.AccountType = value).UseTypeConverter<Core.Mapper.Converters.EnumToIntConverter<Domain.Copy.StrategyProviders.Filter.Options.StrategyProviderAccountType>>();
            Map("Age", t => t.Age, (t, value) => t.Age = value).UseTypeConverter<Core.Mapper.Converters.EnumToIntConverter<Domain.Copy.StrategyProviders.Filter.Options.StrategyAge>>();
            Map("Roi", t => t.Roi, (t, value) => t.Roi = value).UseTypeConverter<Core.Mapper.Converters.EnumToIntConverter<Domain.Copy.StrategyProviders.Filter.Options.StrategyRoi>>();
            Map("RoiPeriod", t => t.RoiPeriod, (t, value) => t.RoiPeriod = value).UseTypeConverter<Core.Mapper.Converters.EnumToIntConverter<Domain.Copy.Roi.StrategyRoiPeriod>>();
            Map("FollowersAmount", t => t.FollowersAmount, (t, value) => t.FollowersAmount = value).UseTypeConverter<Core.Mapper.Converters.EnumToIntConverter<Domain.Copy.StrategyProviders.Filter.Options.StrategyFollowersAmount>>();
            Map("FundsInManagement", t => t.FundsInManagement, (t, value) => t.FundsInManagement = value).UseTypeConverter<Core.Mapper.Converters.EnumToIntConverter<Domain.Copy.StrategyProviders.Filter.Options.StrategyFundsInManagement>>();
            Map("SortingType", t => t.SortingType, (t, value) => t.SortingType = value).UseTypeConverter<Core.Mapper.Converters.EnumToIntConverter<Domain.Copy.StrategyProviders.StrategyProvidersSortingType>>();
            Map("SortDirection", t => t.SortDirection, (t, value) => t.SortDirection = value).UseTypeConverter<Core.Mapper.Converters.EnumToIntConverter<Domain.Copy.StrategyProviders.SortDirection>>();

            // The range bounds use the mapper's default handling for their type, since no
            // converter is attached.
            Map("CommissionRateFrom", t => t.CommissionRateFrom, (t, value) => t.CommissionRateFrom = value);
            Map("CommissionRateTo", t => t.CommissionRateTo, (t, value) => t.CommissionRateTo = value);
            Map("ManagementFeeFrom", t => t.ManagementFeeFrom, (t, value) => t.ManagementFeeFrom = value);
            Map("ManagementFeeTo", t => t.ManagementFeeTo, (t, value) => t.ManagementFeeTo = value);
            Map("PerformanceFeeFrom", t => t.PerformanceFeeFrom, (t, value) => t.PerformanceFeeFrom = value);
            Map("PerformanceFeeTo", t => t.PerformanceFeeTo, (t, value) => t.PerformanceFeeTo = value);
        }
    }
}
