/*
 * Text styles for detail rows: plain, position status or deal status.
 */
namespace Mobile.ViewModels.Details
{
    public enum InfoItemTextStyleType
    {
        Plain,
        PositionStatus,
        DealStatus
    }
}
