namespace dorlaTor.API
{
    /// <summary>
    /// Reason a trade request failed, carried by TradeResult.Error. No error code is named by the
    /// code of this client yet; a failed result prints the numeric value.
    /// </summary>
    public enum ErrorCode
    {
    }
}
