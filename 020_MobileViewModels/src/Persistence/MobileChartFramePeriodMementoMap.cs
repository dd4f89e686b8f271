/*
 * Registers how the mapper reads and writes each chart frame period property under its own name.
 * The three enum properties go through EnumToIntConverter and are stored as integers. The two
 * heights are mapped as plain ints.
 */
using Common.Domain.ChartFrames;
using Common.Domain.TickCharts;
using Common.Domain.TrendBars;
using Core.Mapper.Configuration;
using Core.Mapper.Converters;

namespace Mobile.ViewModels.Persistence
{
    public class MobileChartFramePeriodMementoMap : ClassMap<MobileChartFramePeriodMemento>
    {
        public MobileChartFramePeriodMementoMap()
        {
            // Each key comes from nameof, so renaming a property also changes the key it is stored
            // under.
            Map(nameof(MobileChartFramePeriodMemento.TimeFrame), x => x.TimeFrame, (x, value) => x.TimeFrame = value)
                .UseTypeConverter<EnumToIntConverter<TimeFrame>>();
            
            Map(nameof(MobileChartFramePeriodMemento.TickBarVolume), x => x.TickBarVolume, (x, value) => x.TickBarVolume = value)
                .UseTypeConverter<EnumToIntConverter<TickBarVolume>>();
            
            // The heights are already ints, so no converter is attached.
            Map(nameof(MobileChartFramePeriodMemento.RenkoHeight), x => x.RenkoHeight, (x, value) => x.RenkoHeight = value);
            
            Map(nameof(MobileChartFramePeriodMemento.RangeHeight), x => x.RangeHeight, (x, value) => x.RangeHeight = value);
            
            Map(nameof(MobileChartFramePeriodMemento.ChartFramePeriodType), x => x.ChartFramePeriodType, (x, value) => x.ChartFramePeriodType = value)
                .UseTypeConverter<EnumToIntConverter<ChartFramePeriodType>>();
        }
    }
}
