/*
 * Offers the spark chart period options and the selected option, each a list option carrying its
 * period value; neither is null.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Mobile.ViewModels.Controls.ListOption;

namespace Mobile.ViewModels.Settings
{
    public interface ISparkChartSettingsViewModel
    {
        [NotNull]
        IListOptionViewModelWithValue<SparkChartPeriod> SelectedSparkChartPeriod { get; }

        [NotNull]
        IEnumerable<IListOptionViewModelWithValue<SparkChartPeriod>> Options { get; }
    }
}
