/*
 * Single-instance holder for the most recent chat attachment and a processing flag, each with its
 * own change event. Setting LastAttachment raises Changed on every assignment. IsProcessingChanged
 * is raised only when the flag actually changes value.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Services.Files.Compressors;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
	[Export(InstanceKind.Single, typeof(ILastChatAttachmentService))]
	public class LastChatAttachmentService : ILastChatAttachmentService
	{
		private bool _isProcessing;
		private IFile _lastAttachment;

		public IFile LastAttachment
		{
			get => _lastAttachment;
			set
			{
				_lastAttachment = value;
				Changed.Raise();
			}
		}

		public bool IsProcessing
		{
			get => _isProcessing;
			set
			{
				// An unchanged value returns early, so listeners do not see repeated
				// notifications.
				if (_isProcessing == value)
				{
					return;
				}

				_isProcessing = value;
				IsProcessingChanged.Raise();
			}
		}

		public event Action Changed;
		public event Action IsProcessingChanged;
	}
}
