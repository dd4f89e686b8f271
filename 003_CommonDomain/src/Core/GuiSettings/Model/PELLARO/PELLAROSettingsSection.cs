/*
 * A section holding a single setting, the FirstAccountCreationMethod value.
 */
namespace Core.GuiSettings.Model.PELLARO
{
    public class PELLAROSettingsSection : ISettingsSection
    {
        public FirstAccountCreationMethod FirstAccountCreationMethod { get; set; }
    }
}
