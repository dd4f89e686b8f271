/*
 * Pairs a display name with a target URL, both stored unchanged.
 */
namespace Common.Domain.Application.Configuration
{
    public class RedirectDestination
    {
        public RedirectDestination(string displayName, string url)
        {
            DisplayName = displayName;
            Url = url;
        }

        public string DisplayName { get; }
        public string Url { get; }
    }
}
