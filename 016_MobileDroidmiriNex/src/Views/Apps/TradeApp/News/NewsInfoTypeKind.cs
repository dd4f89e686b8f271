/*
 * Kinds of news entries: a news item or a header.
 */
namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.News
{
    public enum NewsInfoTypeKind
    {
        NewsInfo = 0,
        NewsInfoHeader = 1
    }
}
