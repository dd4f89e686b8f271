namespace Core.GuiSettings.Model.PELLARO
{
    /// <summary>
    /// What is done for a user who signs in without any trading account.
    /// </summary>
    public enum FirstAccountCreationMethod
    {
        Demo,
        Live,
        DemoAndLiveAuthenticatedAsDemo,
        DemoAndLiveAuthenticatedAsLive,
        WaitForAccount,
        ExternalBrowser
    }
}
