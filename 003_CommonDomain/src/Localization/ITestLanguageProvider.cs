/*
 * Supplies the Language exposed as TestLanguage.
 */
namespace Common.Domain.Localization
{
    public interface ITestLanguageProvider
    {
        Language TestLanguage { get; }
    }
}
