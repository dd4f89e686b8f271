namespace Core.GuiSettings.Model
{
    /// <summary>
    /// Whether the client profile (KYC) and fluid onboarding are in use.
    /// </summary>
    public class ProfileManagementSettingsSection : ISettingsSection
    {
        public bool IsEnabled { get; set; }
        public bool IsFluidOnboardingEnabled { get; set; }
    }
}
