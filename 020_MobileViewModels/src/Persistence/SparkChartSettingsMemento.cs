/*
 * A root memento holding the spark chart period, which starts as SparkChartPeriod.Day.
 */
using Common.Domain.Persistence;
using Mobile.ViewModels.Settings;

namespace Mobile.ViewModels.Persistence
{
    public class SparkChartSettingsMemento : IRootMemento
    {
        public SparkChartPeriod SparkChartPeriod { get; set; } = SparkChartPeriod.Day;
    }
}
