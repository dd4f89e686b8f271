/*
 * Returns the two-letter ISO language code, such as "en", of the culture installed with the
 * operating system, not the current thread's UI culture.
 */
using System.Globalization;
using Common.Infrastructure.Configuration;

namespace Mobile.Droid.miriNex.Configuration
{
    public class DetectOSLanguageService : IDetectOSLanguageService
    {
        public string Get2LettersISOLanguageName()
        {
            return CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;
        }
    }
}
