/*
 * Produces the ribbon state shown to the user by wrapping an inner state source, and reports None
 * while a tutorial is available and its step is at or before Start, or is Finished. It owns the
 * inner source, listens to it and to two injected tutorial sources, and recalculates through the
 * base class whenever any of them invalidates.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Tutorial;
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Main.FluidOnBoardingRibbon
{
  [Export(InstanceKind.PerDependency, typeof(IFluidOnBoardingRibbonStateWithTutorialSupportValueSource))]
  public class FluidOnBoardingRibbonStateWithTutorialSupportValueSource : ValueSourcePerDependency<FluidOnboardingRibbonState>,
    IFluidOnBoardingRibbonStateWithTutorialSupportValueSource
  {
    private readonly IFluidOnBoardingRibbonStateValueSource _fluidOnBoardingRibbonStateValueSource;
    private readonly ITutorialAvailabilityValueSource _tutorialAvailabilityValueSource;
    private readonly ITutorialCurrentStepValueSource _tutorialCurrentStepValueSource;

    public FluidOnBoardingRibbonStateWithTutorialSupportValueSource(IFactory<bool, IFluidOnBoardingRibbonStateValueSource> fluidOnBoardingRibbonStateValueSourceFactory,
      ITutorialCurrentStepValueSource tutorialCurrentStepValueSource, ITutorialAvailabilityValueSource tutorialAvailabilityValueSource)
      : base(ThreadKind.NotImportant)
    {
      // The inner source is built here from the factory with the argument true rather than
      // injected, which is why Dispose also disposes it.
      _fluidOnBoardingRibbonStateValueSource = fluidOnBoardingRibbonStateValueSourceFactory.Create(true);
      _tutorialCurrentStepValueSource = tutorialCurrentStepValueSource;
      _tutorialAvailabilityValueSource = tutorialAvailabilityValueSource;

      // The inner state, the tutorial step and the tutorial availability raise Invalidated, so a
      // change in any of them recalculates the value.
      _fluidOnBoardingRibbonStateValueSource.Invalidated += OnFluidOnBoardingRibbonStateValueSourceInvalidated;
      _tutorialCurrentStepValueSource.Invalidated += OnTutorialCurrentStepValueSourceInvalidated;
      _tutorialAvailabilityValueSource.Invalidated += OnTutorialAvailabilityValueSourceInvalidated;
    }

    protected override FluidOnboardingRibbonState CalculateValue()
    {
      // Example: with a tutorial available at step Finished the result is None; with no tutorial
      // available the result is the inner state whatever the step. The <= test relies on the order
      // of the TutorialStep values. With no current step, both lifted comparisons are false, so
      // the inner state is returned.
      if (_tutorialAvailabilityValueSource.Value && (_tutorialCurrentStepValueSource.Value?.TutorialStep <= TutorialStep.Start 
        || _tutorialCurrentStepValueSource.Value?.TutorialStep == TutorialStep.Finished))
        return FluidOnboardingRibbonState.None;

      // Every inner value, None included, passes through unchanged.
      return _fluidOnBoardingRibbonStateValueSource.Value;
    }

    /// <summary>
    /// Each of the three handlers only calls Invalidate; none of them reads a value itself.
    /// </summary>
    private void OnFluidOnBoardingRibbonStateValueSourceInvalidated()
    {
      Invalidate();
    }

    private void OnTutorialCurrentStepValueSourceInvalidated()
    {
      Invalidate();
    }

    private void OnTutorialAvailabilityValueSourceInvalidated()
    {
      Invalidate();
    }

    /// <summary>
    /// Unsubscribe before disposing the inner source, which this instance created and so owns. The
    /// step and availability sources are injected, so they are only unsubscribed.
    /// </summary>
    public override void Dispose()
    {
      _tutorialCurrentStepValueSource.Invalidated -= OnTutorialCurrentStepValueSourceInvalidated;
      _tutorialAvailabilityValueSource.Invalidated -= OnTutorialAvailabilityValueSourceInvalidated;
      _fluidOnBoardingRibbonStateValueSource.Invalidated -= OnFluidOnBoardingRibbonStateValueSourceInvalidated;
      _fluidOnBoardingRibbonStateValueSource.Dispose();
      base.Dispose();
    }
  }
}
