/*
 * Builds the row shown when the current user's investment started following a strategy. The
 * account, ROI and amount block is delegated to a content view model built by a factory from the
 * event info. This class adds only the title, a button label and a command. The command's action
 * resets the back stack to the follower's details. A listener attached to the same command tracks
 * a GoToInvestmentTap analytics event.
 */
using Common.Domain.Analytic;
using Core.Container;
using Mobile.Domain.Blotter.Events;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Blotter.Analytic.Events;
using Mobile.ViewModels.Blotter.ValueSources;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Blotter.Items.Copy
{
    public class CopyFollowingStartedItemViewModel : BlotterItemViewModelBase,
        ICopyInvestmentCopyingStartedItemViewModel
    {
        public CopyFollowingStartedItemViewModel(ICopyFollowingStartedBlotterItem blotterItem,
            IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IFactory<ICopyInvestmentEventInfo, ICopyInvestmentContentViewModel> copyInvestmentContentViewModelFactory,
            INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory,
            IAnalyticService analyticService) 
            : base(blotterItem, blotterTimeValueSourceFactory, analyticService)
        {
            // Captured by the command lambda, so FollowerId is read from this event info each time
            // the command runs.
            var eventInfo = blotterItem.EventInfo;

            // The shared content view model is built from the same event info that supplies the
            // title and follower id.
            ContentViewModel = copyInvestmentContentViewModelFactory.Create(eventInfo);

            Title = string.Format(MobileStrings.YouStartedFollowing_0_Strategy,
                eventInfo.StrategyProviderName);

            ShowDetailsText = MobileStrings.GoToInvestment;
            // The stored command is the one AddOnExecuteListener returns, so that object is what
            // Dispose later releases.
            ShowDetailsCommand = navigationCommandFactory
                .Create(() =>
                {
                    navigationService.SetBackStack(BackStackConfigurationFactory
                        .CopyApp.CreateWithFollowerDetails(eventInfo.FollowerId));
                })
                .AddOnExecuteListener(() =>
                {
                    // ItemId and AnalyticItemType come from the base class and are read when the
                    // listener runs.
                    analyticService.Track(new GoToInvestmentTapAnalyticEvent(ItemId, AnalyticItemType));
                });
        }

        public string Title { get; }
        public ICopyInvestmentContentViewModel ContentViewModel { get; }
        public string ShowDetailsText { get; }
        public IMobileCommand ShowDetailsCommand { get; }

        public override void Dispose()
        {
            ShowDetailsCommand.Dispose();
            base.Dispose();
        }
    }
}
