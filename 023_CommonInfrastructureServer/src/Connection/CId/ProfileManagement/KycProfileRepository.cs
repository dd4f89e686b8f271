/*
 * Keeps one in-memory KYC profile, its validity information and its document list in step with the
 * KYC storage, and sends edits back. Loading starts only when profile management is available and
 * the storage is ready. Each loaded or pushed proto is remembered, translated asynchronously, and
 * copied into the same long-lived objects, after which the data counts as received. Readiness
 * needs both received data and a ready appropriateness test service, and it drops when
 * availability or storage readiness goes away.
 */
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.CId;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.CId.Storage;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.ProfileManagement;
using Common.Domain.ProfileManagement.Enums;
using Common.Domain.Promises;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Dictionary;
using Common.Domain.ValueSources;
using Common.Infrastructure.Server.Connection.CId.ProfileManagement.Translation;
using Common.Infrastructure.Server.ProfileManagement.Translation;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;
using Common.Infrastructure.Server.ProfileManagement.Translation.Extensions;

namespace Common.Infrastructure.Server.Connection.CId.ProfileManagement
{
    [Export(InstanceKind.Single, "ProfileManagement", typeof(IKycProfileRepository))]
    public class KycProfileRepository : ReadyStatusProviderBase, IKycProfileRepository
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("KycProfileRepository");

        private readonly IDocumentContentTranslator _documentContentTranslator;
        private readonly IKycDocumentsTranslator _kycDocumentsTranslator;
        private readonly KycProfile _kycProfile;
        private readonly IKycProfileManagementAppropriatenessTestService _kycProfileManagementAppropriatenessTestService;
        private readonly IKycProfileTranslator _kycProfileTranslator;
        private readonly IKycProfileValidityInformationTranslator _kycProfileValidityInformationTranslator;
        private readonly IKycStorage _kycStorage;
        /// <summary>
        /// Documents are keyed by Id, and UpdateDocuments updates entries in place, adds them or
        /// removes them, so consumers keep the same document objects across refreshes.
        /// </summary>
        private readonly RepositoryDomainObjectsDictionary<KycProfileDocumentInfo> _documents = new RepositoryDomainObjectsDictionary<KycProfileDocumentInfo>();
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly IProfileManagementAvailabilityValueSource _profileManagementAvailabilityValueSource;
        private readonly KycProfileValidityInformation _validityInformation;
        private bool _isDataReceived;
        private bool _isLoading;
        /// <summary>
        /// Write-only: every assignment re-evaluates IsReady, so setting it to true does not make
        /// the repository ready while the appropriateness test service is not ready.
        /// </summary>
        private bool IsDataReceived
        {
            set
            {
                _isDataReceived = value;
                UpdateIsReady();
            }
        }

        public KycProfileRepository(
            IKycStorage kycStorage,
            IKycProfileTranslator kycProfileTranslator,
            IKycProfileValidityInformationTranslator kycProfileValidityInformationTranslator,
            IKycDocumentsTranslator kycDocumentsTranslator,
            IDocumentContentTranslator documentContentTranslator,
            IDefaultKycProfileProvider defaultKycProfileProvider,
            IProfileManagementAvailabilityValueSource profileManagementAvailabilityValueSource,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IKycProfileManagementAppropriatenessTestService kycProfileManagementAppropriatenessTestService)
            : base(ThreadKind.NotImportant)
        {
            _kycStorage = kycStorage;
            _kycProfileTranslator = kycProfileTranslator;
            _kycProfileValidityInformationTranslator = kycProfileValidityInformationTranslator;
            _kycDocumentsTranslator = kycDocumentsTranslator;
            _documentContentTranslator = documentContentTranslator;
            _profileManagementAvailabilityValueSource = profileManagementAvailabilityValueSource;
            _kycProfileManagementAppropriatenessTestService = kycProfileManagementAppropriatenessTestService;
            _privateCancellationToken = privateCancellationTokenFactory.Create();
            // These two objects are created once and never replaced; later loads copy into them,
            // so the references handed out by KycProfile and KycProfileValidityInformation stay
            // valid.
            _kycProfile = defaultKycProfileProvider.GetDefaultProfile();
            _validityInformation = defaultKycProfileProvider.GetDefaultProfileValidityInformation();
            _kycStorage.KycUpdated += OnKycUpdated;
            _kycStorage.IsReadyChanged += OnKycStorageIsReadyChanged;
            _profileManagementAvailabilityValueSource.Invalidated += OnProfileManagementAvailabilityValueSourceInvalidated;
            _kycProfileManagementAppropriatenessTestService.IsReadyChanged += UpdateIsReady;
            // Called after all subscriptions so that a storage update or readiness change is not
            // missed; it does nothing unless availability and storage readiness both already hold.
            TryToLoad();
        }

        public IKycProfile KycProfile => _kycProfile;

        public IKycProfileValidityInformation KycProfileValidityInformation => _validityInformation;

        public IRepositoryItems<IKycProfileDocumentInfo> Documents => _documents;

        /// <summary>
        /// Set on every load or push before translation finishes, and cleared when availability or
        /// storage readiness drops; Save needs it because the storage update takes the old and new
        /// protos together.
        /// </summary>
        [CanBeNull]
        private ProtoCIDPellaroKyc _lastReceivedProtoKyc;

        public IPromise<ServerResult> Save()
        {
            var protoCIdPellaroKyc = _lastReceivedProtoKyc;
            if (protoCIdPellaroKyc == null)
            {
                _logger.Warn("Cannot save profile because KYC was not loaded yet");
                return Promise.WithResult(new ServerResult(false, new Error("KYC was not loaded yet")));
            }

            // The edited domain profile is turned back into a proto and the test verdict is
            // stamped onto it. Then both the previously received proto and this one go to the
            // storage.
            ProtoCIDPellaroKyc updatedKyc = _kycProfileTranslator.ToProto(_kycProfile);
            SetIsAppropriatenessTestPassed(updatedKyc);
            return _kycStorage.UpdateKycAsync(protoCIdPellaroKyc, updatedKyc);
        }

        public IPromise<ServerResult> ActivateAccount()
        {
            return _kycStorage.ActivateAsync();
        }

        public IPromise<ServerResult> SubmitDocument(string name, DocumentType type, byte[] content)
        {
            return
                _kycStorage.SubmitDocumentAsync(
                    name,
                    type.ToProto(),
                    _documentContentTranslator.ToProto(content));
        }

        private void SetIsAppropriatenessTestPassed(ProtoCIDPellaroKyc proto)
        {
            // Only a true result from TryPass gives YES; any other result gives NO. The out value
            // is discarded.
            proto.IsAppropriatenessTestPassed = _kycProfileManagementAppropriatenessTestService.TryPass(_kycProfile, out _) == true
                ? ProtoCIDPellaroCommonAnswers.YES
                : ProtoCIDPellaroCommonAnswers.NO;
        }

        private void OnProfileManagementAvailabilityValueSourceInvalidated()
        {
            // Only an explicit true counts as available. Any other value clears the remembered
            // proto, so Save refuses until the next load, and it marks the data as not received.
            if (_profileManagementAvailabilityValueSource.Value == true)
            {
                TryToLoad();
            }
            else
            {
                _lastReceivedProtoKyc = null;
                _logger.Info("KycProfileRepository.IsReady set to false");
                IsDataReceived = false;
            }
        }

        private void UpdateIsReady()
        {
            // Called from the IsDataReceived setter and whenever the test service's readiness
            // changes, so either side going false makes the repository not ready.
            IsReady = _isDataReceived && _kycProfileManagementAppropriatenessTestService.IsReady;
        }

        private void OnKycStorageIsReadyChanged()
        {
            if (_kycStorage.IsReady)
                TryToLoad();
            else
            {
                _lastReceivedProtoKyc = null;
                _logger.Info("KycProfileRepository.IsReady set to false");
                IsDataReceived = false;
            }
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            private set
            {
                // Equal values return early, so IsLoadingChanged fires only on a real change.
                if (_isLoading == value)
                    return;
                _isLoading = value;
                IsLoadingChanged.Raise();
            }
        }

        public event System.Action IsLoadingChanged;

        private void OnKycUpdated(ProtoCIDPellaroKyc kyc)
        {
            BeginUpdateData(kyc);
        }

        private void UpdateDocuments(IEnumerable<KycProfileDocumentInfo> profileDocumentInfos)
        {
            // Starts with all current ids and strikes out each incoming one; whatever is left is
            // stale. For example, with stored ids 1, 2, 3 and incoming 2, 4: document 2 is
            // updated, 4 is added, and 1 and 3 are removed.
            var documentIdsToRemove = new HashSet<long>(_documents.Keys);
            foreach (var item in profileDocumentInfos)
            {
                documentIdsToRemove.Remove(item.Id);

                KycProfileDocumentInfo existingDocumentInfo;
                if (_documents.TryGetValue(item.Id, out existingDocumentInfo))
                    existingDocumentInfo.UpdateFrom(item);
                else
                    _documents.Add(item);
            }

            foreach (long documentId in documentIdsToRemove)
            {
                _documents.RemoveByKey(documentId);
            }
        }

        private void TryToLoad()
        {
            // Both conditions are needed. This guard runs again when either of them changes, so a
            // load skipped here happens once both hold.
            if (_profileManagementAvailabilityValueSource.Value != true || !_kycStorage.IsReady)
                return;

            IsLoading = true;
            // IsLoading goes back to false on any completion, but the data is applied only on
            // success, so a failed load leaves the previous profile in place.
            _kycStorage.LoadAsync()
                .OnSuccess(OnKycLoaded)
                .OnCompleted(result => IsLoading = false);
        }

        private void OnKycLoaded(GetObjectResult<ProtoCIDPellaroKyc> kycResult)
        {
            BeginUpdateData(kycResult.Value);
        }

        private void BeginUpdateData(ProtoCIDPellaroKyc protoCIdPellaroKyc)
        {
            // The proto is remembered at once, so Save can use it even while the domain profile
            // still holds the previous values until translation succeeds.
            _lastReceivedProtoKyc = protoCIdPellaroKyc;
            // Translation uses the token that Dispose cancels, and only a successful translation
            // updates the repository.
            _kycProfileTranslator.ToDomain(protoCIdPellaroKyc, _privateCancellationToken.PublicToken)
                .OnSuccess(
                    result => { OnProfileTranslated(protoCIdPellaroKyc, result.Item); });
        }

        private void OnProfileTranslated(ProtoCIDPellaroKyc protoCIdPellaroKyc, KycProfile kycProfile)
        {
            // The profile, the validity information and the documents are all refreshed from the
            // same proto before IsDataReceived is set, so the first ready notification sees all
            // three parts from one proto.
            _kycProfile.UpdateFrom(kycProfile);
            KycProfileValidityInformation kycProfileValidityInformation = _kycProfileValidityInformationTranslator.ToDomain(protoCIdPellaroKyc);
            _validityInformation.UpdateFrom(kycProfileValidityInformation);
            KycProfileDocumentInfo[] documents = _kycDocumentsTranslator.ToDomain(protoCIdPellaroKyc);
            UpdateDocuments(documents);
            // Availability is checked again because it may have turned off while translation was
            // running; in that case the data is copied but not marked as received.
            if (_profileManagementAvailabilityValueSource.Value == true)
            {
                _logger.Info("KycProfileRepository.IsReady set to true");
                IsDataReceived = true;
            }
        }

        public void Dispose()
        {
            // Unsubscribes from every event the constructor subscribed to, then cancels the token
            // used by pending translations.
            _kycStorage.KycUpdated -= OnKycUpdated;
            _kycStorage.IsReadyChanged -= OnKycStorageIsReadyChanged;
            _profileManagementAvailabilityValueSource.Invalidated -= OnProfileManagementAvailabilityValueSourceInvalidated;
            _kycProfileManagementAppropriatenessTestService.IsReadyChanged -= UpdateIsReady;
            _privateCancellationToken.Cancel();
        }
    }
}
