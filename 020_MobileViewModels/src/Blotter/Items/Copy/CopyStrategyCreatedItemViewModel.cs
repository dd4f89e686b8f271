/*
 * Shows a blotter entry for a copy strategy the user created. The account, fee and ROI details
 * come from a content view model that an injected factory builds from EventInfo. The one command
 * tracks an analytics tap and then rebuilds the back stack to open that strategy. The item and the
 * navigation service are kept, because that command runs later.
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
  public class CopyStrategyCreatedItemViewModel : BlotterItemViewModelBase, ICopyStrategyItemViewModel
  {
    private readonly INavigationService _navigationService;
    /// <summary>
    /// Kept so ShowDetails can read the strategy provider id at tap time.
    /// </summary>
    private readonly ICopyStrategyCreatedBlotterItem _blotterItem;

    public CopyStrategyCreatedItemViewModel(
      ICopyStrategyCreatedBlotterItem blotterItem,
      IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
      IFactory<ICopyStrategyEventInfo, ICopyStrategyContentViewModel> copyStrategyContentViewModelFactory,
      INavigationService navigationService,
      INavigationCommandFactory navigationCommandFactory,
      IAnalyticService analyticService) : base(blotterItem, blotterTimeValueSourceFactory, analyticService)
    {
      _blotterItem = blotterItem;
      _navigationService = navigationService;
      ContentViewModel = copyStrategyContentViewModelFactory.Create(_blotterItem.EventInfo);
      // The title names the strategy provider from the event info, not from the blotter item
      // itself.
      Title = string.Format(MobileStrings.YouCreated_0_Strategy, _blotterItem.EventInfo.StrategyProviderName);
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
