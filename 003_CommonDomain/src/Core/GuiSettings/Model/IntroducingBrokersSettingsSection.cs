namespace Core.GuiSettings.Model
{
    /// <summary>
    /// The partner (introducing broker) programme.
    /// </summary>
    public class IntroducingBrokersSettingsSection : ISettingsSection
    {
        public bool EnablePartnerCenter { get; set; }
        public bool EnablePartnerAgreement { get; set; }
        public string PartnerAgreementUrl { get; set; }
    }
}
