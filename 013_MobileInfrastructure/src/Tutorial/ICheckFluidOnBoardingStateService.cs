using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Main.FluidOnBoardingRibbon;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Tutorial
{
	/// <summary>
	/// Moves the tutorial on when the onboarding ribbon reaches one of the given states.
	/// </summary>
	public interface ICheckFluidOnBoardingStateService
	{
		Task CheckFluidOnBoardingState(IEnumerable<FluidOnboardingRibbonState> states, TutorialStep tutorialStep, IPublicCancellationToken publicCancellationToken);
	}
}
