/*
 * Holds one .NET custom date format: 24-hour time, then day.month.year.
 */
namespace Mobile.ViewModels.Chart
{
    public static class ChartFormat
    {
        public const string FormatString = "HH:mm dd.MM.yyyy";
    }
}
