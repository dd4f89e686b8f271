/*
 * Builds the row shown when the provider of a followed strategy stopped providing it. The content
 * view model, created by a factory from the event info, holds the investment details. This class
 * supplies the title, a "go to investment" label and a command. Running the command points the
 * copy app's back stack at the follower details, and an execute listener tracks a
 * GoToInvestmentTap event.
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
    public class CopyFollowingStrategyProviderStoppedItemViewModel : BlotterItemViewModelBase,
        ICopyFollowingStrategyProviderStoppedItemViewModel
    {
        public CopyFollowingStrategyProviderStoppedItemViewModel(ICopyFollowingStrategyProviderStoppedBlotterItem blotterItem,
            IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IFactory<ICopyInvestmentEventInfo, ICopyInvestmentContentViewModel> copyInvestmentContentViewModelFactory,
            INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory,
            IAnalyticService analyticService) 
            : base(blotterItem, blotterTimeValueSourceFactory, analyticService)
        {
            // Captured by the command and listener lambdas; its FollowerId is used only when the
            // command executes.
            var eventInfo = blotterItem.EventInfo;

            // The factory builds the shared investment content from this event info.
            ContentViewModel = copyInvestmentContentViewModelFactory.Create(eventInfo);

            // Uses the StrategyProviderStopped template, filled with the strategy provider name.
            Title = string.Format(MobileStrings.StrategyProviderStopped_0_Strategy,
                eventInfo.StrategyProviderName);

            ShowDetailsText = MobileStrings.GoToInvestment;
            // The listener is attached to the created command, and the command returned from that
            // call is the one stored.
            ShowDetailsCommand = navigationCommandFactory
                .Create(() =>
                {
                    navigationService.SetBackStack(BackStackConfigurationFactory
                        .CopyApp.CreateWithFollowerDetails(eventInfo.FollowerId));
                })
                .AddOnExecuteListener(() =>
                {
                    // Reads the base class's ItemId and AnalyticItemType when the tap occurs.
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
