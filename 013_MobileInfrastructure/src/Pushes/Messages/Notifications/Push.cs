/*
 * Immutable push notification value. The constructor copies its eight arguments into get-only
 * properties, so a Push cannot change once built: it carries a group, title, body, two link and
 * action-title pairs and an optional account login.
 */
namespace Mobile.Infrastructure.Pushes.Messages.Notifications
{
    public class Push : IPush
    {
        public Push(string groupName, string title, string body, string firstRelativeLink, string firstActionTitle,
                    string secondRelativeLink, string secondActionTitle, int? accountLogin)
        {
            GroupName = groupName;
            Title = title;
            Body = body;
            FirstRelativeLink = firstRelativeLink;
            FirstActionTitle = firstActionTitle;
            SecondRelativeLink = secondRelativeLink;
            SecondActionTitle = secondActionTitle;
            AccountLogin = accountLogin;
        }

        public string GroupName { get; }
        public string Title { get; }
        public string Body { get; }
        public string FirstRelativeLink { get; }
        public string FirstActionTitle { get; }
        public string SecondRelativeLink { get; }
        public string SecondActionTitle { get; }
        /// <summary>
        /// Nullable, so a push can carry no account login at all.
        /// </summary>
        public int? AccountLogin { get; }
    }
}
