namespace Core.GuiSettings.Model.AccountCreation
{
    /// <summary>
    /// The account arrangements a new account may be opened with.
    /// </summary>
    public enum AccountType
    {
        Hedging,
        Netting,
        HedgingAndNetting
    }
}
