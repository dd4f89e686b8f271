/*
 * Builds the texts and links for one push type, identified by TypeValue, by reading fields from a
 * push parser. The two action titles also have background-mode variants that take no parser.
 */
namespace Mobile.Infrastructure.Pushes.Messages.Notifications
{
    public interface IPushCreator
    {
        string TypeValue { get; }

        string GetTitle(IPushParser parser);
        string GetBody(IPushParser parser);
        string GetFirstActionTitleInBackgroundMode();
        string GetSecondActionTitleInBackgroundMode();
        string GetFirstActionTitle(IPushParser parser);
        string GetFirstActionLink(IPushParser parser);
        string GetSecondActionTitle(IPushParser parser);
        string GetSecondActionLink(IPushParser parser);
    }
}
