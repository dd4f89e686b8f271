/*
 * Formats an attachment's size and type for display. It converts bytes to megabytes, raises small
 * values to a floor, and fills a localized template with the size and the uppercased extension.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Extensions;
using System;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    [Export(InstanceKind.Single, typeof(IChatAttachmentInfoFormatter))]
    public class ChatAttachmentInfoFormatter : IChatAttachmentInfoFormatter
    {
        #region Constants

        /// <summary>
        /// Floor for the displayed size, so tiny or empty files never show as zero megabytes.
        /// </summary>
        private static readonly decimal MinimalDisplayedFileSizeInMegabytes = 0.1M;

        #endregion

        #region Public Methods

        public string Format(string name, long sizeInBytes)
        {
            var sizeInMegabytes = sizeInBytes.BytesToMegabytesWithPrecision();

            // A zero-byte file, or a few-kilobyte file whose megabyte value comes out below 0.1,
            // is shown as 0.1.
            if (sizeInMegabytes < MinimalDisplayedFileSizeInMegabytes)
            {
                sizeInMegabytes = MinimalDisplayedFileSizeInMegabytes;
            }

            return string.Format(MobileStrings._0_MB_1, sizeInMegabytes, name.GetExtensionWithoutDot().ToUpper());
        }

        #endregion
    }
}
