/*
 * Registers the memento maps this module contributes to the mapper, covering push tokens, profile
 * and management statuses, referral parameters, file cache cleanup, the tutorial, the machine id
 * provider, chart frame periods, review prompts, cloud notification settings and the followers
 * filter.
 */
using Core.Mapper.Configuration;
using Mobile.Infrastructure.Application.Instrumentation;
using Mobile.Infrastructure.Chart;
using Mobile.Infrastructure.Copy.Followers.Filter;
using Mobile.Infrastructure.Instrumentation;
using Mobile.Infrastructure.Kyc.Dialogs;
using Mobile.Infrastructure.Partner;
using Mobile.Infrastructure.PromptReview;
using Mobile.Infrastructure.Pushes.Token.Holder;
using Mobile.Infrastructure.Tutorial.Persistence;
using Mobile.ViewModels.Analytic.Events;
using Mobile.ViewModels.Settings.Alerts;

namespace Mobile.Infrastructure
{
	public class MobileInfrastructureMapModule : MapModule
	{
		public MobileInfrastructureMapModule()
		{
			// Each entry hands the base class a delegate that builds the map rather than a built
			// map, so adding a memento map takes one more Register call in this constructor.
			Register(() => new PushTokenHolderMementoMap());
			Register(() => new ProfileStatusesMementoMap());
			Register(() => new ProfileManagementStatusMementoMap());
			Register(() => new ReferralParametersMementoMap());
			Register(() => new CleanupFileCachesMementoMap());
			Register(() => new RegistrationScreenOpenedEventHandlerMementoMap());
			Register(() => new TutorialMementoMap());
			Register(() => new TouchUserMachineIdProviderMementoMap());
			Register(() => new ChartFramePeriodMementoMap());
			Register(() => new PromptReviewMementoMap());
			Register(() => new DeviceCloudNotificationsSettingsMementoMap());
			Register(() => new FollowersFilterMementoMap());
			Register(() => new FavoriteChartFramePeriodsMementoMap());
			// Favourite chart frame periods have two maps: one shared and one per Pellaro. Both stay
			// registered so either stored form can be mapped.
			Register(() => new FavoriteChartFramePeriodsPerPellaroMementoMap());
		}
	}
}
