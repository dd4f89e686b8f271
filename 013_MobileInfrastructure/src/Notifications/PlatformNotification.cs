namespace Mobile.Infrastructure.Notifications
{
    /// <summary>
    /// Represents notification of specific platform. Used to exchange notification data between platform depended code
    /// and shared code.
    /// </summary>
    public class PlatformNotification : IPlatformNotification
    {
        /// <summary>
        /// The argument order differs from the order of assignment. Check positions when adding or
        /// reordering arguments.
        /// </summary>
        public PlatformNotification(string notificationGroup, string title, string body, string firstActionLink,
                                    string firstActionTitle,
                                    string secondActionLink, string secondActionTitle, bool isSoundRequired,
                                    bool isVibrationRequired)
        {
            NotificationGroup = notificationGroup;
            Title = title;
            Body = body;
            FirstActionLink = firstActionLink;
            FirstActionTitle = firstActionTitle;
            IsSoundRequired = isSoundRequired;
            IsVibrationRequired = isVibrationRequired;
            SecondActionLink = secondActionLink;
            SecondActionTitle = secondActionTitle;
        }

        /// <summary>
        /// Title of notification.
        /// </summary>
        public string Title { get; }

        /// <summary>
        /// Body text of notification.
        /// </summary>
        public string Body { get; }

        /// <summary>
        /// Specific screen or another content, which open when user tap on notification in system tray.
        /// </summary>
        public string NotificationGroup { get; }

        /// <summary>
        /// Specific screen or another content, which open when user tap on notification action button(first). when action button hasn't title,
        /// this screen open.
        /// </summary>
        public string FirstActionLink { get; }

        /// <summary>
        /// Name of notification action.
        /// </summary>
        public string FirstActionTitle { get; }

        /// <summary>
        /// The second action is optional. ToString treats a null SecondActionTitle as no second
        /// action.
        /// </summary>
        public string SecondActionLink { get; }
        public string SecondActionTitle { get; }

        /// <summary>
        /// True - when sound required for notification, false - otherwise.
        /// </summary>
        public bool IsSoundRequired { get; }

        /// <summary>
        /// True - when vibration required for notification, false - otherwise.
        /// </summary>
        public bool IsVibrationRequired { get; }

        /// <summary>
        /// Fields are joined as "Name: value, ". When present, the second action part ends with a
        /// space instead of a comma before IsSoundRequired.
        /// </summary>
        public override string ToString()
        {
            // A null title drops the whole second action from the text, even when SecondActionLink
            // is set.
            string secondActionString = SecondActionTitle == null
                ? string.Empty
                : $"{nameof(SecondActionTitle)}: {SecondActionTitle}, {nameof(SecondActionLink)}: {SecondActionLink} ";
            
            return $"{nameof(NotificationGroup)}: {NotificationGroup}, " +
                   $"{nameof(Title)}: {Title}, " +
                   $"{nameof(Body)}: {Body}, " +
                   $"{nameof(FirstActionTitle)}: {FirstActionTitle}, " +
                   $"{nameof(FirstActionLink)}: {FirstActionLink}, " +
                   $"{secondActionString}" +
                   $"{nameof(IsSoundRequired)}: {IsSoundRequired}, " +
                   $"{nameof(IsVibrationRequired)}: {IsVibrationRequired}";
        }

    }
}
