/*
 * Boolean agreement property for the KYC profile that also exposes one hyperlink per terms
 * document from the repository. A collection factory maps each document to a link view model
 * through the hyperlink factory, pairing existing links with documents by title. The collection is
 * kept wrapped for the UI thread. A second Dispose call only reports through the dev-fail service,
 * so the links and the base are disposed once.
 */
namespace Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties
{
    using Collections;
    using Common.ViewModels.Collections;
    using Common.ViewModels.Validation;
    using Controls.Hyperlink;
    using Core.Framework.Extension.Application;
    using Core.GuiSettings.Kyc;
    using ValueAdapters;

    /// <summary>
    /// Represents the agreement property view model
    /// </summary>
    public class KycProfileAgreementPropertyViewModel
        : KycProfileEditablePropertyViewModel<bool>, IKycProfileAgreementPropertyViewModel
    {
        private readonly IDevFailService _devFailService;
        private readonly IHyperlinkViewModelFactory _hyperlinkViewModelFactory;
        private bool _disposed;

        public KycProfileAgreementPropertyViewModel(
            string title,
            IKycProfileValueAdapter<bool> valueAdapter,
            IAbstractValidator validator,
            IKycTermsDocumentRepository kycTermsDocumentRepository,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IHyperlinkViewModelFactory hyperlinkViewModelFactory,
            IDevFailService devFailService)
            : base(title, null, valueAdapter, validator)
        {
            _hyperlinkViewModelFactory = hyperlinkViewModelFactory;
            _devFailService = devFailService;
            var viewModelCollection = viewModelCollectionFactory.Create(
                kycTermsDocumentRepository.KycTermsDocuments,
                CreateHyperlinkViewModel,
                (document, viewModel) => viewModel.Title == document.Title);
            // Only the UI-thread wrapper is kept, and it is the object released in Dispose.
            Hyperlinks = viewModelCollection.AsUIThreadCollection();
        }

        /// <inheritdoc />
        public UIThreadCollection<IHyperlinkViewModel> Hyperlinks { get; }

        private IHyperlinkViewModel CreateHyperlinkViewModel(KycTermsDocument document)
        {
            return _hyperlinkViewModelFactory.Create(document.Title, document.Uri);
        }

        /// <inheritdoc />
        public override void Dispose()
        {
            if (_disposed)
            {
                _devFailService.FailIfNeeded($"CTXM-9487 Double dispose is prohibited for {GetType().Name}");
                return;
            }

            _disposed = true;
            // Releases the link collection before handing over to the base disposal.
            Hyperlinks.Dispose();
            base.Dispose();
        }
    }
}
