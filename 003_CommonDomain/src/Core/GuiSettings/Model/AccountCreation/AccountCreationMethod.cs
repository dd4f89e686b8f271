namespace Core.GuiSettings.Model.AccountCreation
{
    /// <summary>
    /// Where a new account is opened: in the application's own form or on the broker's web page.
    /// The demo settings name the two ways InApp and Web, the live settings OpenCreateAccountForm
    /// and JumpToWebPage.
    /// </summary>
    public enum AccountCreationMethod
    {
        InApp,
        Web,
        OpenCreateAccountForm = InApp,
        JumpToWebPage = Web
    }
}
