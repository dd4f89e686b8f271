/*
 * Kinds of action bar title: plain text, two selectors, or two connection-status notices.
 */
namespace Mobile.ViewModels.ActionBar
{
    public enum TitleViewType
    {
        PlainText,
        AccountSelector,
        SymbolSelector,
        ConnectionNotificationConnecting,
        ConnectionNotificationWaitingForNetwork
    }
}
