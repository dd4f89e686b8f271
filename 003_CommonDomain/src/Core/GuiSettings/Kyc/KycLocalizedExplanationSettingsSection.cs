using System;
using System.Collections.Generic;

namespace Core.GuiSettings.Kyc
{
    /// <summary>
    /// The explanation shown at the top of the profile form: one text per language (keyed by the
    /// lowercase language part of the culture name, such as "de") and a default for the rest.
    /// </summary>
    [Serializable]
    public class KycLocalizedExplanationSettingsSection
    {
        public string DefaultExplanation { get; set; } = string.Empty;
        public Dictionary<string, string> LocalizedExplanations { get; set; } = new Dictionary<string, string>();
    }
}
