using System;

namespace Core.GuiSettings.Kyc
{
    /// <summary>
    /// KYC settings together with the version they were received as.
    /// </summary>
    [Serializable]
    public class KycGuiSettingsInfo
    {
        public string Version { get; set; }
        public KycGuiSettings Settings { get; set; }
    }
}
