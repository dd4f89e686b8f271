namespace Core.GuiSettings.Model.AccountCreation
{
    /// <summary>
    /// The account arrangements a new account may be opened with. Some settings readers name them
    /// OnlyGross, OnlyNet and Both.
    /// </summary>
    public enum AccountType
    {
        Hedging,
        Netting,
        HedgingAndNetting,
        OnlyGross = Hedging,
        OnlyNet = Netting,
        Both = HedgingAndNetting
    }
}
