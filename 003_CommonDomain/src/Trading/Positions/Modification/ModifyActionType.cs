/*
 * Kinds of position change: keep size, close, partial close, reverse or increase size.
 */
namespace Common.Domain.Trading.Positions.Modification
{
    public enum ModifyActionType
    {
        LeaveSize,
        Close,
        PartialClose,
        Reverse,
        IncreaseSize
    }
}
