/*
 * Decides which access rights a new live trader account gets, and becomes ready only when both of
 * its inputs are known. It is ready when the live settings are ready and the profile-management
 * availability source holds a value. Readiness is re-evaluated whenever the settings raise
 * IsReadyChanged or the source raises Invalidated. When profile management is available, the KYC
 * profile status chooses FullAccess or ReadOnly; otherwise the AccessRights setting of the live
 * section is mapped. Dispose removes both subscriptions.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.GuiSettings;
using Common.Domain.ProfileManagement;
using Common.Domain.ValueSources;
using Common.Infrastructure.Services;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.GuiSettings.Model.AccountCreation;
using Common.Domain.ProfileManagement.Enums;
using Common.Domain.Traders;
using AccessRights = Core.GuiSettings.Model.AccountCreation.AccessRights;
using ILogger = Core.Framework.Extension.Application.Instrumentation.Log.ILogger;

namespace Common.Infrastructure.Connection.CreateAccount
{
    [Export(InstanceKind.Single, typeof(ILiveAccountTraderAccessRightsProvider))]
    public class LiveAccountTraderAccessRightsProvider : ReadyStatusProviderBase, ILiveAccountTraderAccessRightsProvider, IDisposable
    {
        private static readonly ILogger _logger =
            LoggerFactory.GetClassLogger(nameof(LiveAccountTraderAccessRightsProvider));

        private readonly IGuiSettings<CreateLiveAccountSettingsSection> _createLiveAccountSettings;
        private readonly IKycProfile _kycProfile;
        private readonly IProfileManagementAvailabilityValueSource _profileManagementAvailabilityValueSource;

        public LiveAccountTraderAccessRightsProvider(IGuiSettings<CreateLiveAccountSettingsSection> createLiveAccountSettings,
                                                     IKycProfile kycProfile,
                                                     IProfileManagementAvailabilityValueSource profileManagementAvailabilityValueSource)
            : base(ThreadKind.Main)
        {
            _profileManagementAvailabilityValueSource = profileManagementAvailabilityValueSource;
            _kycProfile = kycProfile;
            _createLiveAccountSettings = createLiveAccountSettings;

            // Both handlers are removed again in Dispose; without that, the settings and the value
            // source would keep calling into this instance.
            _createLiveAccountSettings.IsReadyChanged += UpdateReadyStatus;
            _profileManagementAvailabilityValueSource.Invalidated += OnProfileManagementAvailabilityValueSourceInvalidated;

            // Evaluates readiness at construction instead of waiting for the first event.
            UpdateReadyStatus();
        }

        public TraderAccessRights TraderAccessRights
        {
            get
            {
                // Callers must check IsReady first; the live controller reads this property
                // directly in Create.
                if (!IsReady)
                {
                    throw new InvalidOperationException("LiveAccountTraderAccessRightsProvider is not ready");
                }

                // Only an explicit true selects the KYC path; false, and a null value, fall
                // through to the settings section.
                if (_profileManagementAvailabilityValueSource.Value == true)
                {
                    return GetAccessRightsBasedOnProfileStatus();
                }

                return GetAccessRightsBasedOnPellaRoSectionSetting();
            }
        }

        private void OnProfileManagementAvailabilityValueSourceInvalidated()
        {
            UpdateReadyStatus();
        }

        private void UpdateReadyStatus()
        {
            // Both conditions are required. For example, ready settings with an availability value
            // that is still null leave IsReady false, and TraderAccessRights then throws.
            IsReady = _createLiveAccountSettings.IsReady
                      && _profileManagementAvailabilityValueSource.Value.HasValue;
        }

        private TraderAccessRights GetAccessRightsBasedOnProfileStatus()
        {
            _logger.Info($"ProfileManagement.IsEnabled: true, SkipKycDocumentsTimestamp: {_kycProfile.SkipKycDocumentsTimestamp.ToStringOrNullValue("<NULL>")}, " +
                         $"status: {_kycProfile.Status}");
            // Accredited gets FullAccess. NotAccredited gets FullAccess only when
            // SkipKycDocumentsTimestamp is set. Any other status, or NotAccredited without the
            // timestamp, gets ReadOnly.
            if (_kycProfile.Status == Status.Accredited ||
                (_kycProfile.Status == Status.NotAccredited && _kycProfile.SkipKycDocumentsTimestamp.HasValue))
            {
                return TraderAccessRights.FullAccess;
            }

            return TraderAccessRights.ReadOnly;
        }

        private TraderAccessRights GetAccessRightsBasedOnPellaRoSectionSetting()
        {
            CreateLiveAccountSettingsSection createLiveAccountSettingsSection = _createLiveAccountSettings.Section;
            _logger.Info($"ProfileManagement.IsEnabled: false, AccessRights: {createLiveAccountSettingsSection.AccessRights}");
            switch (createLiveAccountSettingsSection.AccessRights)
            {
                // The Default setting maps to Closing, not FullAccess.
                case AccessRights.Default:
                    return TraderAccessRights.Closing;
                case AccessRights.FullAccess:
                    return TraderAccessRights.FullAccess;
                case AccessRights.ReadOnly:
                    return TraderAccessRights.ReadOnly;
                // Any other setting value throws out of TraderAccessRights, so Create on the live
                // controller fails before any request is sent.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        
        public void Dispose()
        {
            // Only the event subscriptions are released; the injected dependencies are not
            // disposed here.
            _createLiveAccountSettings.IsReadyChanged -= UpdateReadyStatus;
            _profileManagementAvailabilityValueSource.Invalidated -= OnProfileManagementAvailabilityValueSourceInvalidated;
        }
    }
}
