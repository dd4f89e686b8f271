namespace dorlaTor.API
{
    /// <summary>
    /// Why a position was closed, carried by PositionClosedEventArgs. No reason is named by the
    /// code of this client yet.
    /// </summary>
    public enum PositionCloseReason
    {
    }
}
