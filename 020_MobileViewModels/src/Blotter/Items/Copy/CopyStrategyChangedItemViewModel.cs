/*
 * Shows a blotter entry for a copy strategy the user changed. The shared strategy details are
 * built by an injected factory from the item's EventInfo. A single command tracks the tap and
 * rebuilds the navigation back stack to open that strategy. The blotter item and the navigation
 * service are kept, because that command runs after construction.
 */
using Common.Domain.Analytic;
using Core.Container;
using Mobile.Domain.Blotter.Events;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp;
using Mobile.ViewModels.Blotter.Analytic.Events;
using Mobile.ViewModels.Blotter.ValueSources;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Blotter.Items.Copy
{
  public class CopyStrategyChangedItemViewModel : BlotterItemViewModelBase, ICopyStrategyItemViewModel
  {
    /// <summary>
    /// Kept so ShowDetails can read the strategy provider id when the command executes.
    /// </summary>
    private readonly ICopyStrategyChangedBlotterItem _blotterItem;
    private readonly INavigationService _navigationService;

    public CopyStrategyChangedItemViewModel(
      ICopyStrategyChangedBlotterItem blotterItem,
      IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
      IFactory<ICopyStrategyEventInfo, ICopyStrategyContentViewModel> copyStrategyContentViewModelFactory,
      INavigationService navigationService,
      INavigationCommandFactory navigationCommandFactory,
      IAnalyticService analyticService) : base(blotterItem, blotterTimeValueSourceFactory, analyticService)
    {
      _blotterItem = blotterItem;
      _navigationService = navigationService;
      // The factory creates the content view model from the event info, which holds the account,
      // fees and ROI figures.
      ContentViewModel = copyStrategyContentViewModelFactory.Create(_blotterItem.EventInfo);
      Title = string.Format(MobileStrings.YouChanged_0_Strategy, _blotterItem.EventInfo.StrategyProviderName);
      ShowDetailsText = MobileStrings.GoToStrategy;
      ShowDetailsCommand = navigationCommandFactory.Create(ShowDetails);
    }

    public string Title { get; }
    public ICopyStrategyContentViewModel ContentViewModel { get; }
    public string ShowDetailsText { get; }
    public INavigationCommand ShowDetailsCommand { get; }

    /// <summary>
    /// Records the analytics event before replacing the back stack with the strategy screen.
    /// </summary>
    private void ShowDetails()
    {
      AnalyticService.Track(new GoToStrategyTapAnalyticEvent(ItemId, AnalyticItemType));
      _navigationService.SetBackStack(BackStackConfigurationFactory.CopyApp.CreateWithStrategy(_blotterItem.EventInfo.StrategyProviderId));
    }

    /// <summary>
    /// Releases the command before base disposal.
    /// </summary>
    public override void Dispose()
    {
      ShowDetailsCommand.Dispose();
      base.Dispose();
    }
  }
}
