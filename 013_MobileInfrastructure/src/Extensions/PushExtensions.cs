/*
 * Renders a push notification's title, body, first relative link and account login as one log
 * line, writing the login through ToStringOrNullValue with <NULL> as the placeholder.
 */
using Core.Framework.Extension.Extensions;
using Mobile.Infrastructure.Pushes.Messages.Notifications;

namespace Mobile.Infrastructure.Extensions
{
    public static class PushExtensions
    {
        public static string FormatForLog(this IPush push)
        {
            const string nullAsString = "<NULL>";

            return $"Title: {push.Title}, Body: {push.Body}, RelativeLink: {push.FirstRelativeLink}, AccountLogin: {push.AccountLogin.ToStringOrNullValue(nullAsString)}";
        }
    }
}
