using System;

namespace Core.GuiSettings.Model
{
    /// <summary>
    /// What is stored beside the sections: the format, the version and the broker they belong to.
    /// </summary>
    [Serializable]
    public class GUISettingsInfo
    {
        public int Format { get; set; }
        public string Version { get; set; }
        public string ImmutableSimplifiedBrokerName { get; set; }
    }
}
