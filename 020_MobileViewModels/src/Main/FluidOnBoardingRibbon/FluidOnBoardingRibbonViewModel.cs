/*
 * Chooses which onboarding item the ribbon shows and whether the ribbon is visible. A state source
 * that also accounts for the tutorial yields a FluidOnboardingRibbonState, which is looked up in a
 * fixed map of item view models. A separate force-hide source can hide the ribbon whatever the
 * state. Two calculated fields hold the results and are refreshed from the sources' Invalidated
 * events. The ribbon owns the state source and the items it created, and disposes them.
 */
using System;
using System.Collections.Generic;
using Common.ViewModels.FluidOnBoarding.Ribbon;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using static Core.Framework.Extension.Extensions.EnumerableExtensions;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems;

namespace Mobile.ViewModels.Main.FluidOnBoardingRibbon
{
  [Export(InstanceKind.PerDependency, typeof(IFluidOnBoardingRibbonViewModel))]
  public class FluidOnBoardingRibbonViewModel : ViewModel, IFluidOnBoardingRibbonViewModel
  {
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FluidOnBoardingRibbonViewModel));

    private readonly ICalculatedField<IFluidOnBoardingItemViewModel> _currentViewModelField;
    private readonly IForceHideFluidOnboardingRibbonValueSource _forceHideFluidOnBoardingRibbonValueSource;
    private readonly ICalculatedField<bool> _isRibbonVisibleField;
    private readonly IFluidOnBoardingRibbonStateWithTutorialSupportValueSource _stateValueSource;
    private readonly Dictionary<FluidOnboardingRibbonState, IFluidOnBoardingItemViewModel> _viewModelForStateDictionary;

    public FluidOnBoardingRibbonViewModel([NotNull] IFactory<IFluidOnBoardingSwitchToLiveAccountViewModel> fluidOnBoardingSwitchToLiveAccountViewModelFactory,
      [NotNull] IFactory<IFluidOnBoardingActivateAccountViewModel> fluidOnBoardingActivateAccountViewModelFactory,
      [NotNull] IFactory<IFluidOnBoardingActivateAccountKycAttentionViewModel> fluidOnBoardingActivateAccountKycAttentionViewModelFactory,
      [NotNull] IFactory<IFluidOnBoardingDepositNowViewModel> fluidOnBoardingDepositNowViewModelFactory,
      [NotNull] IFactory<IFluidOnBoardingRibbonStateWithTutorialSupportValueSource> fluidOnBoardingRibbonStateWithTutorialSupportValueSourceFactory,
      [NotNull] IFactory<IFluidOnBoardingOpenFeaturedBrokersViewModel> fluidOnBoardingOpenFeaturedBrokersViewModelFactory,
      IForceHideFluidOnboardingRibbonValueSource forceHideFluidOnBoardingRibbonValueSource)
    {
      _forceHideFluidOnBoardingRibbonValueSource = forceHideFluidOnBoardingRibbonValueSource;
      _forceHideFluidOnBoardingRibbonValueSource.Invalidated += ForceHideFluidOnBoardingRibbonValueSourceOnInvalidated;
      
      // All five items are created up front and kept until Dispose. None maps to null, so
      // CurrentViewModel is null whenever there is nothing to show.
      _viewModelForStateDictionary = new Dictionary<FluidOnboardingRibbonState, IFluidOnBoardingItemViewModel>
      {
        { FluidOnboardingRibbonState.OpenFeaturedBrokerLiveAccount, fluidOnBoardingOpenFeaturedBrokersViewModelFactory.Create() },
        { FluidOnboardingRibbonState.SwitchToLiveAccount, fluidOnBoardingSwitchToLiveAccountViewModelFactory.Create() },
        { FluidOnboardingRibbonState.ActivateAccount, fluidOnBoardingActivateAccountViewModelFactory.Create() },
        { FluidOnboardingRibbonState.ActivateAccountKycAttention, fluidOnBoardingActivateAccountKycAttentionViewModelFactory.Create() },
        { FluidOnboardingRibbonState.DepositNow, fluidOnBoardingDepositNowViewModelFactory.Create() },
        { FluidOnboardingRibbonState.None, null }
      };

      _stateValueSource = fluidOnBoardingRibbonStateWithTutorialSupportValueSourceFactory.Create();

      // Example: force-hide false with state DepositNow gives true; force-hide true, or state
      // None, gives false.
      _isRibbonVisibleField = CalculatedFields.CreateCalculatedField(this, nameof(IsRibbonVisible), () => 
        !_forceHideFluidOnBoardingRibbonValueSource.Value && _stateValueSource.Value != FluidOnboardingRibbonState.None);

      // Uses the indexer, so any state the source returns that has no entry here throws
      // KeyNotFoundException.
      _currentViewModelField = CalculatedFields.CreateCalculatedField(this, nameof(CurrentViewModel), () => _viewModelForStateDictionary[_stateValueSource.Value]);

      // Subscribed only after both fields exist, because the handler refreshes them.
      _stateValueSource.Invalidated += OnStateInvalidated;
    }

    public bool IsRibbonVisible => _isRibbonVisibleField.Value;
    public IFluidOnBoardingItemViewModel CurrentViewModel => _currentViewModelField.Value;

    /// <summary>
    /// Only visibility depends on force-hide, so the current item is not refreshed here.
    /// </summary>
    private void ForceHideFluidOnBoardingRibbonValueSourceOnInvalidated()
    {
      _isRibbonVisibleField.Refresh();
    }

    /// <summary>
    /// A state change can alter both the shown item and the visibility, so both fields are
    /// refreshed.
    /// </summary>
    private void OnStateInvalidated()
    {
      _currentViewModelField.Refresh();
      _isRibbonVisibleField.Refresh();
    }

    /// <summary>
    /// Unsubscribes first, then disposes the owned state source and hands the map's items to
    /// DisposeAllDisposable. The force-hide source is injected, so it is only unsubscribed.
    /// </summary>
    public void Dispose()
    {
      _logger.Info($"Dispose {nameof(FluidOnBoardingRibbonViewModel)}. HashCode: {GetHashCode()}");

      _stateValueSource.Invalidated -= OnStateInvalidated;
      _forceHideFluidOnBoardingRibbonValueSource.Invalidated -= ForceHideFluidOnBoardingRibbonValueSourceOnInvalidated;

      _stateValueSource.Dispose();
      _viewModelForStateDictionary.Values.DisposeAllDisposable();
    }
  }
}
