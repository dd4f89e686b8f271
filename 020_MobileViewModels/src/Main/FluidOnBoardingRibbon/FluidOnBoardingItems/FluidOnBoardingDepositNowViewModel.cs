/*
 * Ribbon item that sends the user to the deposits tab of the funds-management app. The execute
 * command runs Deposit and is guarded by CanDeposit, which reads the build configuration. The hide
 * command forwards to the force-hide service. Title, State and Color are fixed values.
 */
using Common.Domain.Application.Configuration;
using Common.ViewModels.FluidOnBoarding.Ribbon;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;
using Mobile.Domain.Services.App;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems
{
  [Export(InstanceKind.PerDependency, typeof(IFluidOnBoardingDepositNowViewModel))]
  public class FluidOnBoardingDepositNowViewModel : IFluidOnBoardingDepositNowViewModel
  {
    private readonly IBuildConfiguration _buildConfiguration;
    private readonly IMultiAppNavigationService _multiAppNavigationService;

    public FluidOnBoardingDepositNowViewModel([NotNull] IBuildConfiguration buildConfiguration, [NotNull] IMultiAppNavigationService multiAppNavigationService, [NotNull] IUserForceHideFluidOnboardingRibbonService userForceHideFluidOnboardingRibbonService)
    {
      _multiAppNavigationService = multiAppNavigationService;
      _buildConfiguration = buildConfiguration;
      HideOnBoardingCommand = new MobileRelayCommand(userForceHideFluidOnboardingRibbonService.ForceHideRibbon);
      // CanDeposit is handed to the command as its condition, so whether a deposit can run follows
      // the build's funds-management flag.
      TryToExecuteOnBoardingCommand = new MobileRelayCommand(Deposit, CanDeposit);
    }

    public IMobileCommand TryToExecuteOnBoardingCommand { get; }

    public IMobileCommand HideOnBoardingCommand { get; }

    public string Title => MobileStrings.FluidOnboardingRibbon_DepositNowToStartTrading;
    public FluidOnboardingRibbonState State => FluidOnboardingRibbonState.DepositNow;
    public FluidOnBoardingColor Color => FluidOnBoardingColor.PositiveAccentColor;

    /// <summary>
    /// Opens the funds-management app with Deposits preselected as the desired tab.
    /// </summary>
    private void Deposit()
    {
      // PublicCancellationToken.None means this call supplies no way to cancel the navigation once
      // it has started.
      _multiAppNavigationService.NavigateTo(AppKind.FundsManagement, new FundsManagementViewModelParameters {DesiredTabKind = FundsManagementTabKind.Deposits}, PublicCancellationToken.None);
    }

    private bool CanDeposit()
    {
      return _buildConfiguration.IsFundsManagementEnabled;
    }

    /// <summary>
    /// Disposes the two commands it created; the build configuration and the navigation service are
    /// injected and left alone.
    /// </summary>
    public void Dispose()
    {
      TryToExecuteOnBoardingCommand.Dispose();
      HideOnBoardingCommand.Dispose();
    }
  }
}
