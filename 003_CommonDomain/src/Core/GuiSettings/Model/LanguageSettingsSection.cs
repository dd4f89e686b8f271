namespace Core.GuiSettings.Model
{
    /// <summary>
    /// Which culture the application starts in.
    /// </summary>
    public class LanguageSettingsSection : ISettingsSection
    {
        /// <summary>
        /// When true the device culture is used and CultureName is ignored.
        /// </summary>
        public bool AutomaticallyDetectCulture { get; set; }
        public string CultureName { get; set; }
    }
}
