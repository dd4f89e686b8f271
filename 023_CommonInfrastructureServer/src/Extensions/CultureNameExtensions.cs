namespace Common.Infrastructure.Server.Extensions
{
    public static class CultureNameExtensions
    {

        // As we do not use any special form of culture names (like full version with style and culture) and have eg at the client side only short cut,
        // all what we should do is get first two chars as connect language code
        public static string ToConnectLanguageCode(this string cultureName)
        {
            // Keeps the first two characters, for example "en-US" gives "en". Names shorter than
            // two characters make Substring throw.
            return cultureName.Substring(0, 2);
        }
    }
}
