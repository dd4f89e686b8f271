/*
 * Builds the row shown when the provider of a followed strategy was removed. It uses the same
 * pattern as the other following rows: a factory-built investment content view model, a title and
 * one command. Here the button label and command lead to removing funds, not to the investment.
 * Executing the command opens the copy app's remove-funds page for the follower, and a listener
 * tracks a RemoveFundsTap event.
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
    public class CopyFollowingStrategyProviderRemovedItemViewModel : BlotterItemViewModelBase,
        ICopyFollowingStrategyProviderRemovedItemViewModel
    {
        public CopyFollowingStrategyProviderRemovedItemViewModel(ICopyFollowingStrategyProviderRemovedBlotterItem blotterItem,
            IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IFactory<ICopyInvestmentEventInfo, ICopyInvestmentContentViewModel> copyInvestmentContentViewModelFactory,
            INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory,
            IAnalyticService analyticService) 
            : base(blotterItem, blotterTimeValueSourceFactory, analyticService)
        {
            // Shared by both lambdas below; FollowerId is read when the command executes, not
            // here.
            var eventInfo = blotterItem.EventInfo;

            // Investment details for the row come from the factory-built content view model, not
            // from this class.
            ContentViewModel = copyInvestmentContentViewModelFactory.Create(eventInfo);

            Title = string.Format(MobileStrings.StrategyProviderRemoved_0_Strategy,
                eventInfo.StrategyProviderName);

            // The button text is the remove-funds label, matching the remove-funds destination
            // below.
            ShowDetailsText = MobileStrings.RemoveFundsMenuItem_RemoveFunds;
            ShowDetailsCommand = navigationCommandFactory
                .Create(() =>
                {
                    // Sets the back stack with the remove-funds configuration for this follower,
                    // rather than the follower details used by the other following rows.
                    navigationService.SetBackStack(BackStackConfigurationFactory
                        .CopyApp.CreateWithRemoveFundsViewModel(eventInfo.FollowerId));
                })
                .AddOnExecuteListener(() =>
                {
                    // Tracks RemoveFundsTap instead of GoToInvestmentTap, matching the
                    // remove-funds action.
                    analyticService.Track(new RemoveFundsTapAnalyticEvent(ItemId, AnalyticItemType));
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
