/*
 * Chat paging constants: 15 items per request, more loaded when 2 remain, plus a one-space
 * placeholder text.
 */
namespace Mobile.ViewModels.Apps.ChatApp
{
    public static class ChatConstants
    {
        public const int ItemsPerRequest = 15;
        public const int ItemsLeftCountToLoadMore = 2;
        public const string DefaultTextBecauseOfCIdValidationError = " ";
    }
}
