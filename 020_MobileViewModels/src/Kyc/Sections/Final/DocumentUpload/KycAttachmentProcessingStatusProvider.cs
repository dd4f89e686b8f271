/*
 * Stores one processing flag in each instance, with a new instance per dependency. Subscribers are
 * notified through IsProcessingChanged from the setter.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    /// <summary>
    /// Holds the processing flag; IsProcessingChanged is raised only when the value changes.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IKycAttachmentProcessingStatusProvider))]
    public class KycAttachmentProcessingStatusProvider : IKycAttachmentProcessingStatusProvider
    {
        private bool _isProcessing;

        public bool IsProcessing
        {
            get => _isProcessing;
            set
            {
                // Setting the current value again raises nothing, so handlers need not guard
                // against repeats.
                if (_isProcessing == value)
                {
                    return;
                }

                _isProcessing = value;
                IsProcessingChanged.Raise();
            }
        }

        public event Action IsProcessingChanged;
    }
}
