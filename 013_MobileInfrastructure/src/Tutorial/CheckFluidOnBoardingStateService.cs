/*
 * Fails the tutorial when the fluid onboarding ribbon is in a state the current tutorial step does
 * not allow. The ribbon state comes from a value source this service creates for itself. Each
 * check first waits for the trading account info repository to be ready, then tests the current
 * ribbon state against the allowed set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Extensions;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Main.FluidOnBoardingRibbon;

namespace Mobile.Infrastructure.Tutorial
{
    [Export(InstanceKind.Single, typeof(ICheckFluidOnBoardingStateService))]
    public class CheckFluidOnBoardingStateService : ICheckFluidOnBoardingStateService, IDisposable
    {
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private readonly ITutorialUnexpectedStateService _tutorialUnexpectedStateService;
        private readonly IFluidOnBoardingRibbonStateValueSource _fluidOnBoardingRibbonStateValueSource;
        public CheckFluidOnBoardingStateService(
            ITradingAccountInfoRepository tradingAccountInfoRepository, 
            IFactory<bool, IFluidOnBoardingRibbonStateValueSource> fluidOnBoardingRibbonStateValueSourceFactory,
            ITutorialUnexpectedStateService tutorialUnexpectedStateService)
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _tutorialUnexpectedStateService = tutorialUnexpectedStateService;
            // Created through the factory rather than injected, so this instance owns it and
            // disposes it in Dispose. The two injected services are not disposed here.
            _fluidOnBoardingRibbonStateValueSource = fluidOnBoardingRibbonStateValueSourceFactory.Create(false);
        }
        public async Task CheckFluidOnBoardingState(IEnumerable<FluidOnboardingRibbonState> states, TutorialStep tutorialStep, IPublicCancellationToken publicCancellationToken)
        {
            // Readiness is awaited before the state is read, so the check does not run before
            // account info has loaded.
            await _tradingAccountInfoRepository.ReadyAsync(publicCancellationToken);

            // Membership uses the default equality of the state type. An empty states sequence
            // never matches, so every check against it fails.
            if (states.Contains(_fluidOnBoardingRibbonStateValueSource.Value))
            {
                return;
            }

            // Example: allowed states A and B with current state C end here, and the failure
            // message names C together with the tutorial step.
            _tutorialUnexpectedStateService.MoveToFinishedAndFail($"Unexpected FluidOnBoarding state: {_fluidOnBoardingRibbonStateValueSource.Value}, tutorial step: {tutorialStep}");
        }

        public void Dispose()
        {
            _fluidOnBoardingRibbonStateValueSource.Dispose();
        }
    }
}
