namespace Core.GuiSettings.Model
{
    /// <summary>
    /// The popular markets watchlist, per country of the user.
    /// </summary>
    public class PopularMarketsPerCountrySettingsSection : ISettingsSection
    {
        /// <summary>
        /// The first set listing the user's country is used; may be null.
        /// </summary>
        public PopularMarketsSet[] Sets { get; set; }
        public string[] DefaultOrderedSymbolNames { get; set; }
    }
}
