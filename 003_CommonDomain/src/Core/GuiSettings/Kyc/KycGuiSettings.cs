using System;
using Core.GuiSettings.Model;

namespace Core.GuiSettings.Kyc
{
    /// <summary>
    /// The broker's client profile (KYC) settings as received from the server.
    /// </summary>
    [Serializable]
    public class KycGuiSettings : IGuiSettings
    {
        public KycPerCountrySettingsSection KycPerCountrySettingsSection { get; set; } = new KycPerCountrySettingsSection();
        public KycTermsSettingsSection KycTermsSettingsSection { get; set; } = new KycTermsSettingsSection();
        public KycLocalizedExplanationSettingsSection KycLocalizedExplanationSettingsSection { get; set; } = new KycLocalizedExplanationSettingsSection();
    }
}
