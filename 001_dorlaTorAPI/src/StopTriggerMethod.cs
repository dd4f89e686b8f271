namespace dorlaTor.API
{
    /// <summary>
    /// Price that triggers a stop. Trade is the first member, so it is also the enum default and
    /// the value DefaultValueHelper falls back to.
    /// </summary>
    public enum StopTriggerMethod
    {
        Trade,
        Opposite,
        DoubleTrade,
        DoubleOpposite
    }
}
