/*
 * Abstract base for push creators. Subclasses must supply a type value plus a title, body and both
 * action titles, each read through an IPushParser; background-mode titles and action links fall
 * back to the defaults here.
 */
namespace Mobile.Infrastructure.Pushes.Messages.Notifications
{
    internal abstract class PushCreatorBase : IPushCreator
    {
        public abstract string TypeValue { get; }

        public abstract string GetTitle(IPushParser parser);

        public abstract string GetBody(IPushParser parser);

        public abstract string GetFirstActionTitle(IPushParser parser);

        public abstract string GetSecondActionTitle(IPushParser parser);

        public virtual string GetFirstActionTitleInBackgroundMode()
        {
            return string.Empty;
        }

        public virtual string GetSecondActionTitleInBackgroundMode()
        {
            return string.Empty;
        }

        public virtual string GetFirstActionLink(IPushParser parser)
        {
            return string.Empty;
        }

        /// <summary>
        /// Defaults to null, unlike the other defaults here, which return an empty string.
        /// </summary>
        public virtual string GetSecondActionLink(IPushParser parser)
        {
            return null;
        }
    }
}
