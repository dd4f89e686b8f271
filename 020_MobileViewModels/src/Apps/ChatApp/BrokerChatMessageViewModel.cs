/*
 * A message view model for messages shown as coming from the broker. It adds a troubleshooting
 * click command made by a factory and exposes the broker's name from the build configuration.
 * Dispose releases that command before the base class releases the message's attachment view
 * model.
 */
using Common.Domain.Application.Configuration;
using Common.Domain.User;
using Core.Container;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Commands;
using Mobile.Domain.Chat;

namespace Mobile.ViewModels.Apps.ChatApp
{
    public class BrokerChatMessageViewModel : ChatMessageViewModel, IBrokerChatMessageViewModel
    {
        #region Private Field

        private readonly IBuildConfiguration _buildConfiguration;

        #endregion

        #region Construction

        public BrokerChatMessageViewModel (IChatMessage message, IUserTimeOffsetService userTimeOffsetService,
                                           IBuildConfiguration buildConfiguration,
                                           IFactory<ITroubleshootingClickCommand> troubleshootingClickCommandFactory,
                                           IFactory<IChatMessageAttachment, IChatMessageAttachmentViewModel>
                                               chatMessageAttachmentViewModelFactory)
            : base (message, userTimeOffsetService, chatMessageAttachmentViewModelFactory)
        {
            _buildConfiguration = buildConfiguration;
            // Each message view model gets its own command instance, which it owns and disposes in
            // Dispose.
            TroubleshootingClickCommand = troubleshootingClickCommandFactory.Create ();
        }

        #endregion

        #region Properties

        public ITroubleshootingClickCommand TroubleshootingClickCommand { get; }

        public string BrokerName
        {
            get
            {
                // Read from the build configuration on every get rather than cached, so it
                // reflects whatever the configuration holds at binding time.
                return _buildConfiguration.BrokerInfo.BrokerName;
            }
        }

        #endregion

        #region Methods

        public override void Dispose ()
        {
            // Release the command first, then let the base dispose the attachment view model.
            TroubleshootingClickCommand.Dispose ();
            base.Dispose ();
        }

        #endregion
    }
}
