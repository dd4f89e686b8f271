/*
 * Contract that returns the operating system language as a two-letter ISO name.
 */
namespace Common.Infrastructure.Configuration
{
    public interface IDetectOSLanguageService
    {
        string Get2LettersISOLanguageName();
    }
}
