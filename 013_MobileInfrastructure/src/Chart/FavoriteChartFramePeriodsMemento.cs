/*
 * Defines the stored shape of favourite chart periods and its mapping. The memento holds an array
 * of period mementos, seeded with ten defaults: four time frames, two tick frames, two renko
 * frames and two range frames. A class map maps that array as a collection under the
 * FavoritePeriods name.
 */
using Common.Domain.ChartFrames;
using Core.Mapper.Configuration;

namespace Mobile.Infrastructure.Chart
{
    public class FavoriteChartFramePeriodsMemento
    {
        public FavoriteChartFramePeriodsMemento()
        {
            // These defaults apply whenever the memento is constructed. Any array later assigned
            // through the setter, including by the map, replaces them whole rather than merging.
            FavoritePeriods = new[]
            {
                new ChartFramePeriodMemento
                {
                    // Values are stored as raw numbers. Their meaning comes from the
                    // ToChartFramePeriod conversion used by the persistence service, not from this
                    // class.
                    ChartFramePeriodType = ChartFramePeriodType.TimeFrame,
                    ChartFramePeriodValue = 0,
                },
                new ChartFramePeriodMemento
                {
                    ChartFramePeriodType = ChartFramePeriodType.TimeFrame,
                    ChartFramePeriodValue = 6,
                },
                new ChartFramePeriodMemento
                {
                    ChartFramePeriodType = ChartFramePeriodType.TimeFrame,
                    ChartFramePeriodValue = 8,
                },
                new ChartFramePeriodMemento
                {
                    ChartFramePeriodType = ChartFramePeriodType.TimeFrame,
                    ChartFramePeriodValue = 11,
                },
                new ChartFramePeriodMemento
                {
                    ChartFramePeriodType = ChartFramePeriodType.TickFrame,
                    ChartFramePeriodValue = 1,
                },
                new ChartFramePeriodMemento
                {
                    ChartFramePeriodType = ChartFramePeriodType.TickFrame,
                    ChartFramePeriodValue = 1000,
                },
                new ChartFramePeriodMemento
                {
                    ChartFramePeriodType = ChartFramePeriodType.RenkoFrame,
                    ChartFramePeriodValue = 50,
                },
                new ChartFramePeriodMemento
                {
                    ChartFramePeriodType = ChartFramePeriodType.RenkoFrame,
                    ChartFramePeriodValue = 100,
                },
                new ChartFramePeriodMemento
                {
                    ChartFramePeriodType = ChartFramePeriodType.RangeFrame,
                    ChartFramePeriodValue = 1,
                },
                new ChartFramePeriodMemento
                {
                    ChartFramePeriodType = ChartFramePeriodType.RangeFrame,
                    ChartFramePeriodValue = 10,
                },
            };
        }

        /// <summary>
        /// Settable so the persistence service and the map can replace the whole array at once.
        /// </summary>
        public ChartFramePeriodMemento[] FavoritePeriods { get; set; }
    }

    /// <summary>
    /// Tells the mapper how to read and write the memento's single collection property.
    /// </summary>
    public class FavoriteChartFramePeriodsMementoMap : ClassMap<FavoriteChartFramePeriodsMemento>
    {
        public FavoriteChartFramePeriodsMementoMap()
        {
            // The name comes from nameof, so renaming the property changes the name handed to the
            // mapper. The getter and setter lambdas pass the array through unchanged.
            MapAsCollection(nameof(FavoriteChartFramePeriodsMemento.FavoritePeriods),
                            m => m.FavoritePeriods,
                            (t, value) => t.FavoritePeriods = value);
        }
    }
}
