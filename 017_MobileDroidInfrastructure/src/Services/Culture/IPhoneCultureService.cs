namespace Mobile.Droid.Infrastructure.Services.Culture
{
    /// <summary>
    /// Compares the phone's language with the language the user chose in the app.
    /// </summary>
    public interface IPhoneCultureService
    {
        bool CheckIfAppHasDifferentLanguageInUIThread(string userSelectedLanguage);

        bool CheckIfMainActivityHasDifferentLanguageDirectionInMainThread(string userSelectedLanguage);
    }
}
