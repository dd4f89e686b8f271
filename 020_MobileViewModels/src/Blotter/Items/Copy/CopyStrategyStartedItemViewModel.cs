/*
 * Shows a blotter entry for a copy strategy the user started. The shared strategy details come
 * from a content view model that the injected factory builds from EventInfo. The one command
 * tracks an analytics tap, then rebuilds the back stack to open that strategy by its provider id.
 * The item and the navigation service are stored, because the command runs after construction.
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
  public class CopyStrategyStartedItemViewModel : BlotterItemViewModelBase, ICopyStrategyItemViewModel
  {
    private readonly INavigationService _navigationService;
    /// <summary>
    /// Kept so ShowDetails can read the strategy provider id at tap time.
    /// </summary>
    private readonly ICopyStrategyStartedBlotterItem _blotterItem;

    public CopyStrategyStartedItemViewModel(
      ICopyStrategyStartedBlotterItem blotterItem,
      IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
      IFactory<ICopyStrategyEventInfo, ICopyStrategyContentViewModel> copyStrategyContentViewModelFactory,
      INavigationService navigationService,
      INavigationCommandFactory navigationCommandFactory,
      IAnalyticService analyticService) : base(blotterItem, blotterTimeValueSourceFactory, analyticService)
    {
      _blotterItem = blotterItem;
      _navigationService = navigationService;
      ContentViewModel = copyStrategyContentViewModelFactory.Create(_blotterItem.EventInfo);
      // The title names the strategy provider taken from the event info.
      Title = string.Format(MobileStrings.YouStarted_0_Strategy, _blotterItem.EventInfo.StrategyProviderName);
      ShowDetailsText = MobileStrings.GoToStrategy;
      ShowDetailsCommand = navigationCommandFactory.Create(ShowDetails);
    }

    /// <summary>
    /// Tracks the tap first, then replaces the back stack with the strategy screen.
    /// </summary>
    private void ShowDetails()
    {
      AnalyticService.Track(new GoToStrategyTapAnalyticEvent(ItemId, AnalyticItemType));
      _navigationService.SetBackStack(BackStackConfigurationFactory.CopyApp.CreateWithStrategy(_blotterItem.EventInfo.StrategyProviderId));
    }

    public string Title { get; }
    public ICopyStrategyContentViewModel ContentViewModel { get; }
    public string ShowDetailsText { get; }
    public INavigationCommand ShowDetailsCommand { get; }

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
