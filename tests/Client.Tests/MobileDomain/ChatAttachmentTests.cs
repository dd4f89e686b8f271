/*
 * Checks that an attachment whose download is in progress maps to the Downloading display status.
 */
using Mobile.Domain.Chat.Attachments;
using Mobile.Domain.Chat.Attachments.Extensions;
using Xunit;

namespace Client.Tests.MobileDomain
{
    public class ChatAttachmentTests
    {
        [Fact]
        public void DownloadInProgress_ShowsDownloading()
        {
            Assert.Equal(AttachmentStatus.Downloading, AttachmentDownloadingStatus.InProgress.ToAttachmentStatus());
        }
    }
}
