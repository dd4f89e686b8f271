/*
 * Base view model for a single chat message. It keeps the domain message, converts its UTC
 * creation time to the user's time once at construction, and builds an attachment view model only
 * when the message carries an attachment. Dispose releases that attachment view model if one
 * exists, so subclasses that override Dispose call the base.
 */
using System;
using Common.Domain.User;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Base;
using Core.Container;
using Core.Framework.Extension.Connection;
using Mobile.Domain.Chat;

namespace Mobile.ViewModels.Apps.ChatApp
{
    public abstract class ChatMessageViewModel : ViewModel, IChatMessageViewModel
    {
        #region Properties

        public IChatMessage Message { get; }
        public DateTime CreateTimestamp { get; }
        public IChatMessageAttachmentViewModel AttachmentViewModel { get; }

        #endregion

        #region Construction

        protected ChatMessageViewModel (IChatMessage message, IUserTimeOffsetService userTimeOffsetService,
                                        IFactory<IChatMessageAttachment, IChatMessageAttachmentViewModel>
                                            chatMessageAttachmentViewModelFactory)
        {
            Message = message;
            // Converted once here; the stored value is not recomputed if the user's time offset
            // changes later.
            CreateTimestamp = userTimeOffsetService.UtcToUserTime (Message.UtcCreateTimestamp);
            if (message.Attachment != null)
            {
                // AttachmentViewModel stays null for messages without an attachment, which
                // consumers must allow for.
                AttachmentViewModel = chatMessageAttachmentViewModelFactory.Create (message.Attachment);
            }
        }

        #endregion

        #region Methods

        public virtual void Dispose ()
        {
            // The null-conditional call covers messages that had no attachment.
            AttachmentViewModel?.Dispose ();
        }

        #endregion
    }
}
