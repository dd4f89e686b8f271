using System;

namespace Core.GuiSettings.Kyc
{
    /// <summary>
    /// The documents a client agrees to in the profile.
    /// </summary>
    [Serializable]
    public class KycTermsSettingsSection
    {
        public KycTermsDocument[] Documents { get; set; } = new KycTermsDocument[0];
    }
}
