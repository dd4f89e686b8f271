/*
 * Shared body of the two activate-account ribbon items: the execute command delegates to the
 * activate-account service, the hide command goes to the force-hide service, and Dispose releases
 * both commands.
 */
using System;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Kyc;
using Common.ViewModels.FluidOnBoarding.Ribbon;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems
{
  public class FluidOnBoardingActivateAccountViewModelBase : IDisposable
  {
    private readonly IActivateAccountService _activateAccountService;

    protected FluidOnBoardingActivateAccountViewModelBase( IActivateAccountService activateAccountService, IUserForceHideFluidOnboardingRibbonService forceHideFluidOnboardingRibbonService)
    {
      _activateAccountService = activateAccountService;
      // The method group is bound here, so the force-hide service is reached through the command
      // and is not kept in a field.
      HideOnBoardingCommand = new MobileRelayCommand(forceHideFluidOnboardingRibbonService.ForceHideRibbon);
      TryToExecuteOnBoardingCommand = new MobileRelayCommand(TryToExecuteOnBoarding);
    }

    private void TryToExecuteOnBoarding()
    {
      _activateAccountService.ShowSubmittedDialogOrNavigate();
    }

    public IMobileCommand TryToExecuteOnBoardingCommand { get; }

    public IMobileCommand HideOnBoardingCommand { get; }

    public string Title => MobileStrings.FluidOnboardingRibbon_ActivateAccount;
    public FluidOnboardingRibbonState State => FluidOnboardingRibbonState.ActivateAccount;

    /// <summary>
    /// Disposes only the two commands it created; the injected services are left alone.
    /// </summary>
    public void Dispose()
    {
      TryToExecuteOnBoardingCommand.Dispose();
      HideOnBoardingCommand.Dispose();
    }
  }
}
