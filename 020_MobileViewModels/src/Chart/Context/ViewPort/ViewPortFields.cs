/*
 * Flags naming which view port fields changed; None is 0, and Position | Margins is 0x12.
 */
using System;

namespace Mobile.ViewModels.Chart.Context.ViewPort
{
    [Flags]
    public enum ViewPortFields
    {
        None =0,
        VisibleRecordCount = 0x1,
        Position = 0x2,
        AtTheRightestPosition = 0x4,
        RecordCount=0x8,
        Margins = 0x10,
    }
}
