/*
 * Shows a blotter entry for a copy strategy the user deleted. The strategy details come from a
 * content view model built by the injected factory. Its command takes the user to the root screen
 * of the copy app, not to a strategy screen. Unlike the other strategy items, it keeps no
 * reference to the blotter item and tracks no analytics event on tap.
 */
using Common.Domain.Analytic;
using Core.Container;
using Mobile.Domain.Blotter.Events;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp;
using Mobile.ViewModels.Blotter.ValueSources;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Blotter.Items.Copy
{
  public class CopyStrategyRemovedItemViewModel : BlotterItemViewModelBase, ICopyStrategyItemViewModel
  {
    private readonly INavigationService _navigationService;

    public CopyStrategyRemovedItemViewModel(
      ICopyStrategyRemovedBlotterItem blotterItem,
      IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
      IFactory<ICopyStrategyEventInfo, ICopyStrategyContentViewModel> copyStrategyContentViewModelFactory,
      INavigationService navigationService,
      INavigationCommandFactory navigationCommandFactory,
      IAnalyticService analyticService) : base(blotterItem, blotterTimeValueSourceFactory, analyticService)
    {
      // Only the navigation service is stored; the blotter item is used just within the
      // constructor.
      _navigationService = navigationService;
      ContentViewModel = copyStrategyContentViewModelFactory.Create(blotterItem.EventInfo);
      Title = string.Format(MobileStrings.YouDeleted_0_Strategy, blotterItem.EventInfo.StrategyProviderName);
      // The button text reads "go to copy" rather than "go to strategy", because the command does
      // not open the deleted strategy.
      ShowDetailsText = MobileStrings.GoToCopy;
      ShowDetailsCommand = navigationCommandFactory.Create(ShowDetails);
    }

    /// <summary>
    /// Sets a back stack rooted at the copy app view model, with no analytics call before it.
    /// </summary>
    private void ShowDetails()
    {
      _navigationService.SetBackStack(BackStackConfigurationFactory.Create<CopyAppViewModel>());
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
