namespace dorlaTor.API
{
    /// <summary>
    /// Why a pending order was cancelled, carried by PendingOrderCancelledEventArgs. No reason is
    /// named by the code of this client yet.
    /// </summary>
    public enum PendingOrderCancellationReason
    {
    }
}
