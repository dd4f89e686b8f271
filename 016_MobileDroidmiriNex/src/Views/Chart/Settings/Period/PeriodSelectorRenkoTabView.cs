/*
 * Renko tab of the period selector, inheriting all behaviour from PeriodSelectorTabViewBase.
 */
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Settings.Period;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.Settings.Period
{
    public class PeriodSelectorRenkoTabView : PeriodSelectorTabViewBase
    {
    }
}
