/*
 * Tracks, for one document type, whether the KYC profile holds any uploaded document of that type
 * and whether the newest such document is marked invalid, and exposes both as flags that raise
 * events on change. The constructor computes the state once and then recomputes it on every
 * Changed event of the profile's document collection until Dispose unsubscribes. HasError has only
 * a private setter that this class never calls, so it stays false. Two static converters map a
 * DocumentType to localized description and title strings and throw ArgumentException for any
 * other value.
 */
using System;
using System.Linq;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.ProfileManagement;
using Common.Domain.Repositories.Collections;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Kyc.Properties.State;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Kyc.Sections.Final
{
	[Export(InstanceKind.PerDependency, typeof(IDocumentsStateProvider))]
	public class DocumentsStateProvider : IDocumentsStateProvider
	{
		private readonly DocumentType _documentType;
		private readonly IRepositoryItems<IKycProfileDocumentInfo> _profileDocumentInfos;
		private bool _isBlank;
		private bool _hasError;
		private bool _hasWarning;

		public DocumentsStateProvider(DocumentType documentType, IKycProfileRepository kycProfileRepository)
		{
			_documentType = documentType;
			_profileDocumentInfos = kycProfileRepository.Documents;

			UpdateState();
			_profileDocumentInfos.Changed += UpdateState;
		}

		/// <summary>
		/// Only the newest upload of this type counts, ordered by UtcUploadDateTime: an older valid
		/// Id document followed by a newer invalid one gives a warning. With no documents of the
		/// type, FirstOrDefault gives null, and null == false is false, so there is no warning.
		/// </summary>
		private bool CalculateHasWarning()
		{
			return _profileDocumentInfos
						.Where(info => info.Type == _documentType)
						.OrderByDescending(info => info.UtcUploadDateTime)
						.FirstOrDefault()?.IsValid == false;
		}

		/// <summary>
		/// Runs from the constructor and on each repository change. Each setter raises its event
		/// only when the value flips, so listeners are not notified for unrelated changes.
		/// </summary>
		private void UpdateState()
		{
			IsBlank = CalculateIsBlank();
			HasWarning = CalculateHasWarning();
		}

		private bool CalculateIsBlank()
		{
			return !_profileDocumentInfos.Any(info => info.Type == _documentType);
		}

		public void Dispose()
		{
			_profileDocumentInfos.Changed -= UpdateState;
		}

		public bool IsBlank
		{
			get { return _isBlank; }
			// The equality guard keeps aggregators such as the section state calculator from
			// recomputing when nothing changed.
			private set
			{
				if (_isBlank == value)
					return;

				_isBlank = value;
				IsBlankChanged.Raise();
			}
		}

		public bool HasError
		{
			get { return _hasError; }
			private set
			{
				if (_hasError == value)
					return;

				_hasError = value;
				HasErrorChanged.Raise();
			}
		}

		public bool HasWarning
		{
			get { return _hasWarning; }
			private set
			{
				if (_hasWarning == value)
					return;

				_hasWarning = value;
				HasWarningChanged.Raise();
			}
		}


		public event Action IsBlankChanged;
		public event Action HasErrorChanged;
		public event Action HasWarningChanged;
	}

	public class DocumentTypeToDescriptionConverter
	{
		public static string Convert(DocumentType type)
		{
			switch (type)
			{
				case DocumentType.Address:
					return MobileStrings.ProfileManagement_UploadAddressFormDescription;
				case DocumentType.Id:
					return MobileStrings.ProfileManagement_UploadIdFormDescription;
				// Additional documents have no description text, unlike Address and Id.
				case DocumentType.Other:
					return string.Empty;
				default:
					throw new ArgumentException("Unknown DocumentType");
			}
		}
	}

	public class DocumentTypeToTitleConverter
	{
		public static string Convert(DocumentType type)
		{
			switch (type)
			{
				case DocumentType.Id:
					return MobileStrings.ProfileManagement_UploadIdFormTitle;
				case DocumentType.Address:
					return MobileStrings.ProfileManagement_UploadAddressFormTitle;
				case DocumentType.Other:
					return MobileStrings.DocumentType_AdditionalDocuments;
				default:
					throw new ArgumentException("Unknown DocumentType");
			}
		}
	}
}
