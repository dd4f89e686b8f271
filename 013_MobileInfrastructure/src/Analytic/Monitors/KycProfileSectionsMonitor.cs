/*
 * Reacts to KYC profile sections being reported as filled. Each time, it sends the user's first
 * and last name from the KYC profile repository to analytics as identity properties. It then
 * tracks a step event chosen by the section kind: details is step 1, questionnaire is step 2. Any
 * other section kind only updates identity. Dispose removes the subscription.
 */
using System.Collections.Generic;
using Common.Domain.Analytic;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Mobile.Domain.Analytic.Events;
using Mobile.ViewModels.Kyc.Sections;
using Mobile.ViewModels.Kyc.Sections.Details;
using Mobile.ViewModels.Kyc.Sections.Questionnaire;

namespace Mobile.Infrastructure.Analytic.Monitors
{
    [Export(InstanceKind.Single, typeof(IKycProfileSectionsMonitor))]
    public class KycProfileSectionsMonitor : IKycProfileSectionsMonitor
    {
        private readonly IAnalyticService _analyticService;

        private readonly IDevFailService _devFailService;

        private readonly ISectionFilledEventSource _sectionFilledEventSource;

        private readonly Common.Domain.CId.ProfileManagement.IKycProfileRepository _kycProfileRepository;

        public KycProfileSectionsMonitor(ISectionFilledEventSource sectionFilledEventSource,
            IAnalyticService analyticService,
            Common.Domain.CId.ProfileManagement.IKycProfileRepository kycProfileRepository, IDevFailService devFailService)
        {
            _sectionFilledEventSource = sectionFilledEventSource;
            _analyticService = analyticService;
            _kycProfileRepository = kycProfileRepository;
            _devFailService = devFailService;
            _sectionFilledEventSource.SectionFilled += OnSectionFilled;
        }

        private void OnSectionFilled(IKycProfileSectionViewModel sectionViewModel)
        {
            // The readiness check only reports through the dev fail service. Execution continues
            // and reads KycProfile either way.
            if (!_kycProfileRepository.IsReady)
            {
                _devFailService.FailIfNeeded("IKycProfileRepository is not ready");
            }

            var userProfile = _kycProfileRepository.KycProfile;
            // Missing names are sent as "unknown", so both identity properties are always set.
            var firstName = userProfile.FirstName ?? "unknown";
            var lastName = userProfile.Surname ?? "unknown";

            _analyticService.Identify(new Dictionary<string, object>
            {
                {"$first_name", firstName},
                {"$last_name", lastName}
            });

            // Identity is sent before the step event, and the first matching type wins. A view
            // model implementing both interfaces is tracked as step 1 only.
            if (sectionViewModel is IDetailsSectionViewModel)
            {
                _analyticService.Track(new KycStep1FilledAnalyticEvent());
            }
            else if (sectionViewModel is IQuestionnaireSectionViewModel)
            {
                _analyticService.Track(new KycStep2FilledAnalyticEvent());
            }
        }

        public void Dispose()
        {
            _sectionFilledEventSource.SectionFilled -= OnSectionFilled;
        }
    }
}
