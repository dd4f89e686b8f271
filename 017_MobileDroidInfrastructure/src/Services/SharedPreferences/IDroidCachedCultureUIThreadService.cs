namespace Mobile.Droid.Infrastructure.Services.SharedPreferences
{
    /// <summary>
    /// The app culture kept in platform settings, readable on the UI thread before the app starts.
    /// </summary>
    public interface IDroidCachedCultureUIThreadService
    {
        bool HasValue { get; }

        bool IsRightToLeftLayout { get; }

        string LanguageCode { get; }

        bool IsPhoneCultureDiffersFromAppCulture { get; }

        void UpdateCulture(string cultureName);
    }
}
