/*
 * Declares the marker interfaces for the period selector: a tabbed page keyed by
 * PeriodSelectorTabKind, and one tab contract per chart frame kind, all deriving from a shared tab
 * interface without adding members.
 */
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Chart.Settings.Period;

public interface IPeriodSelectorTabbedViewModel : ITabbedPageViewModel<PeriodSelectorTabKind>
{
}

public interface IPeriodSelectorStandardTabViewModel : IPeriodSelectorTabViewModel
{
}

public interface IPeriodSelectorTabViewModel : ITabViewModel
{
}

public interface IPeriodSelectorTickTabViewModel : IPeriodSelectorTabViewModel
{
}

public interface IPeriodSelectorRenkoTabViewModel : IPeriodSelectorTabViewModel
{
}

public interface IPeriodSelectorRangeTabViewModel : IPeriodSelectorTabViewModel
{
}
