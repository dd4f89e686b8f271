/*
 * A plain enum with explicit values; code that converts it to TimeFrame by casting relies on both
 * keeping the same numbers.
 */
namespace Core.GuiSettings.Model.ChartSettings
{
    /// <summary>
    /// Chart periods as the settings name them; the values follow Common.Domain.TrendBars.TimeFrame.
    /// </summary>
    public enum GuiSettingsTimeFrame
    {
        Minute = 0,
        Minute2 = 1,
        Minute3 = 2,
        Minute4 = 3,
        Minute5 = 4,
        /// <summary>
        /// The values skip around: Minute5 is 4 but Minute6 is 14, and Minute45 (19) is declared
        /// before Minute30 (7), so the numbers, not the order, carry meaning.
        /// </summary>
        Minute6 = 14,
        Minute7 = 15,
        Minute8 = 16,
        Minute9 = 17,
        Minute10 = 5,
        Minute15 = 6,
        Minute20 = 18,
        Minute45 = 19,
        Minute30 = 7,
        Hour = 8,
        Hour2 = 20,
        Hour3 = 21,
        Hour4 = 9,
        Hour6 = 22,
        Hour8 = 23,
        Hour12 = 10,
        Daily = 11,
        Day2 = 24,
        Day3 = 25,
        Weekly = 12,
        Monthly = 13
    }
}
