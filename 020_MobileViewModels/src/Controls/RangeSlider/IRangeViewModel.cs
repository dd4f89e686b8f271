/*
 * A settable From and To range with read-only MinValue and MaxValue bounds, with property change
 * notification and disposal.
 */
using System;

using Common.ViewModels.Threading;

namespace Mobile.ViewModels.Controls.RangeSlider
{
    public interface IRangeViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        decimal From { get; set; }

        decimal To { get; set; }

        decimal MinValue { get; }

        decimal MaxValue { get; }
    }
}
