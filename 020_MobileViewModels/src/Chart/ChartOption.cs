/*
 * Bit flags for chart display options; each value is a distinct power of two, so Ask | Grid is 0x5
 * and HasFlag tests each bit.
 */
using System;

namespace Mobile.ViewModels.Chart
{
    [Flags]
    public enum ChartOption
    {
        Ask= 0x1,
        Bid= 0x2,
        Grid= 0x4,
        PeriodSeparators= 0x8,
        TickVolume= 0x10,
        DarkThemeForFullScreenChart= 0x20,
        Targets= 0x40,
        Positions= 0x80,
        Orders= 0x100,
        IndicatorTitles = 0x200,
        AutoSnapChart = 0x400
    }
}
