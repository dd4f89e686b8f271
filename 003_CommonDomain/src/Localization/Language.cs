/*
 * Immutable language description: a two-letter code, a culture name, and a right-to-left flag that
 * defaults to false.
 */
namespace Common.Domain.Localization
{
    public class Language
    {
        public Language(string twoLetterCode, string cultureName, bool rightToLeft = false)
        {
            TwoLetterCode = twoLetterCode;
            CultureName = cultureName;
            RightToLeft = rightToLeft;
        }

        public string TwoLetterCode { get; }
        public string CultureName { get; }
        public bool RightToLeft { get; }
    }
}
