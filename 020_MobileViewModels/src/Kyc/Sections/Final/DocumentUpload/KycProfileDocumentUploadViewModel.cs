/*
 * Presents one document type in the KYC final section. The title and description come from
 * converters applied to the document type. The info command tracks an analytics event and opens
 * the document examples URL in the browser. HasErrors and IsAttachmentProcessing are calculated
 * fields: each is refreshed when its provider raises an event and then re-reads that provider. The
 * repository items, errors provider, upload form and command are all created for this instance and
 * released in Dispose.
 */
using System;
using System.ComponentModel;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.Application.Configuration;
using Common.Domain.ProfileManagement;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Kyc;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Browser;
using Core.Container;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    [Export(InstanceKind.PerDependency, typeof(IKycProfileDocumentUploadViewModel))]
    public class KycProfileDocumentUploadViewModel : ViewModel, IKycProfileDocumentUploadViewModel
    {
        private readonly IAnalyticService _analyticService;
        private readonly IBrowserService _browserService;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IDevFailService _devFailService;
        private readonly ICalculatedField<bool> _hasErrors;
        private readonly ICalculatedField<bool> _isAttachmentProcessing;
        private readonly IKycAttachmentProcessingStatusProvider _kycAttachmentProcessingStatusProvider;
        private readonly IKycProfileDocumentRepositoryItems _repositoryItems;
        private readonly DocumentType _documentType;
        private readonly IKycProfileUploadDocumentErrorsProvider _errorsProvider;
        /// <summary>
        /// Set by the first Dispose call so that a second call does not unsubscribe or dispose
        /// anything again.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// The upload form shares the repository items and the processing status with this view
        /// model, so documents added through the form and their processing show here too.
        /// </summary>
        public KycProfileDocumentUploadViewModel(
            KycFinalSectionProperty model,
            DocumentType documentType,
            IAnalyticService analyticService,
            IBrowserService browserService,
            IBuildConfiguration buildConfiguration,
            IDevFailService devFailService,
            IKycAttachmentProcessingStatusProvider kycAttachmentProcessingStatusProvider,
            IFactory<DocumentType, IKycProfileDocumentRepositoryItems> repositoryItemsFactory,
            IFactory<DocumentType, IKycProfileUploadDocumentErrorsProvider> errorsProviderFactory,
            IFactory<IKycProfileDocumentRepositoryItems, IKycAttachmentProcessingStatusProvider, IKycProfileDocumentUploadFormViewModel> uploadFormViewModelFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            Model = model;
            _documentType = documentType;
            _analyticService = analyticService;
            _browserService = browserService;
            _buildConfiguration = buildConfiguration;
            _devFailService = devFailService;
            _kycAttachmentProcessingStatusProvider = kycAttachmentProcessingStatusProvider;

            // The repository items and the errors provider are created for this document type
            // only. The same repository items instance is then given to the upload form.
            _repositoryItems = repositoryItemsFactory.Create(documentType);
            _errorsProvider = errorsProviderFactory.Create(documentType);
            UploadFormViewModel = uploadFormViewModelFactory.Create(_repositoryItems, _kycAttachmentProcessingStatusProvider);
            TitleInfoCommand = mobileRelayCommandFactory.Create(OpenTitleInfo);

            // Both calculated fields are created before the event subscriptions below. A handler
            // that ran earlier would call Refresh on a null field.
            _hasErrors = CalculatedFields.CreateCalculatedField(this, nameof(HasErrors), HasErrorsCalculatedField);
            _isAttachmentProcessing = CalculatedFields.CreateCalculatedField(this, nameof(IsAttachmentProcessing), IsAttachmentProcessingCalculatedField);

            // Dispose removes both subscriptions before the providers are disposed.
            _errorsProvider.Invalidated += OnErrorsProviderInvalidated;
            _kycAttachmentProcessingStatusProvider.IsProcessingChanged += OnKycAttachmentIsProcessingChanged;
        }

        /// <summary>
        /// The title is computed again on each read. OpenTitleInfo also passes it to the browser as
        /// the page title.
        /// </summary>
        public string Title => DocumentTypeToTitleConverter.Convert(_documentType);
        public IMobileCommand TitleInfoCommand { get; }
        public string Description => DocumentTypeToDescriptionConverter.Convert(_documentType);
        public IKycProfileDocumentUploadFormViewModel UploadFormViewModel { get; }
        public bool HasErrors => _hasErrors.Value;
        public bool IsAttachmentProcessing => _isAttachmentProcessing.Value;
        public KycFinalSectionProperty Model { get; }

        private void OpenTitleInfo()
        {
            _analyticService.Track(new KycDocsOpenedAnalyticEvent());
            // The analytics event is tracked before the browser opens, so it is recorded even if
            // opening the browser throws.
            _browserService.OpenBrowser(_buildConfiguration.KycDocsExamplesUrl, Title);
        }

        private void OnErrorsProviderInvalidated()
        {
            // Refresh re-evaluates the field through HasErrorsCalculatedField, which returns the
            // provider's current Value.
            _hasErrors.Refresh();
        }

        private bool HasErrorsCalculatedField()
        {
            return _errorsProvider.Value;
        }

        private void OnKycAttachmentIsProcessingChanged()
        {
            _isAttachmentProcessing.Refresh();
        }

        private bool IsAttachmentProcessingCalculatedField()
        {
            return _kycAttachmentProcessingStatusProvider.IsProcessing;
        }

        #region Dispose

        public void Dispose()
        {
            if (_disposed)
            {
                // A second call is reported through the dev-fail service and then returns, so the
                // objects are never disposed twice.
                _devFailService.FailIfNeeded($"CTXM-9487 Double dispose is prohibited for {GetType().Name}");
                return;
            }
            _disposed = true;

            _errorsProvider.Invalidated -= OnErrorsProviderInvalidated;
            _kycAttachmentProcessingStatusProvider.IsProcessingChanged -= OnKycAttachmentIsProcessingChanged;

            // Only the objects created in the constructor are disposed here. The injected
            // processing status provider is unsubscribed but not disposed.
            TitleInfoCommand.Dispose();
            _repositoryItems.Dispose();
            _errorsProvider.Dispose();
            UploadFormViewModel.Dispose();
        }

        #endregion
    }
}
