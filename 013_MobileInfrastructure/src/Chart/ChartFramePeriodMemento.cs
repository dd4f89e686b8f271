using Common.Domain.ChartFrames;
using Core.Mapper.Configuration;

namespace Mobile.Infrastructure.Chart
{
    public class ChartFramePeriodMemento
    {
        public ChartFramePeriodType ChartFramePeriodType { get; set; }
        public int ChartFramePeriodValue { get; set; }
    }

    public class ChartFramePeriodMementoMap : ClassMap<ChartFramePeriodMemento>
    {
        public ChartFramePeriodMementoMap()
        {
            MapIntEnum("ChartFramePeriodType", x => x.ChartFramePeriodType, (t, value) => t.ChartFramePeriodType = value);
            Map("ChartFramePeriodValue", x => x.ChartFramePeriodValue, (t, value) => t.ChartFramePeriodValue = value);
        }
    }
}
