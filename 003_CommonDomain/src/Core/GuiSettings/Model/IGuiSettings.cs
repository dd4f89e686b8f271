namespace Core.GuiSettings.Model
{
    /// <summary>
    /// A whole settings document as the server sends it (GUI or KYC settings).
    /// </summary>
    public interface IGuiSettings
    {
    }
}
