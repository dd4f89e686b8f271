namespace Server
{
    public sealed partial class Data
    {
        /// <summary>
        /// The broker's KYC settings that differ by country: for a country (the <c>CountryId</c> of the user's accounts), its
        /// <c>KycPerCountrySettingsSection</c> (which questions and documents the profile asks). A user of another country
        /// gets the broker's plain settings.
        /// </summary>
        public Dictionary<long, Newtonsoft.Json.Linq.JObject> KycPerCountry { get; set; } = new();
    }
}
