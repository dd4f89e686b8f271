namespace Core.GuiSettings.Model.AccountCreation
{
    /// <summary>
    /// The access a new live account gets while client profiles are not in use.
    /// </summary>
    public enum AccessRights
    {
        Default,
        FullAccess,
        ReadOnly
    }
}
