namespace Mobile.CrossDomain.Messages.ToSmallDomain
{
    /// <summary>
    /// How positions of one symbol are kept: side by side (Hedged) or netted into one (Net).
    /// </summary>
    public enum DorlaTorAccountType
    {
        Hedged,
        Net
    }
}
