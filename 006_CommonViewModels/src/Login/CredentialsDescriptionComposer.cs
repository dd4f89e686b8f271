/*
 * Joins the given parts with the separator, skipping null parts and parts whose ToString result is
 * null or empty.
 */
using System.Linq;

namespace Common.ViewModels.Login
{
    public static class CredentialsDescriptionComposer
    {
        public static string ComposeWithSeparator(string separator, params object[] parts)
        {
            return string.Join(separator, parts.Where(part => part != null)
                .Select(o => o?.ToString()).Where(s => !string.IsNullOrEmpty(s)));
        }
    }
}
