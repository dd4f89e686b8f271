/*
 * Works out the persisted progress value when a tutorial state is left, from that state's absolute
 * or percent increase.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;

namespace Mobile.Infrastructure.Tutorial
{
    [Export(InstanceKind.Single, typeof(ITutorialProgressBarValueService))]
    public class TutorialProgressBarValueService : ITutorialProgressBarValueService
    {
        private readonly ITutorialPersistenceService _tutorialPersistenceService;

        public TutorialProgressBarValueService(ITutorialPersistenceService tutorialPersistenceService)
        {
            _tutorialPersistenceService = tutorialPersistenceService;
        }

        public void UpdateProgressBarValue(ITutorialState tutorialState)
        {
            var oldValue = _tutorialPersistenceService.ProgressBarValue;
            // Starts from 0 rather than oldValue, so a state with neither increase resets progress
            // to 0.
            var newValue = 0;

            if (tutorialState.AbsoluteProgressBarValueIncrease != null)
                newValue = checked(oldValue + tutorialState.AbsoluteProgressBarValueIncrease.Value);

            // Percent adds a share of what is left up to 100. It is applied second and computed
            // from oldValue, so it overrides any absolute result. For example, oldValue 40 and
            // percent 25 give 40 + 15 = 55. The checked arithmetic throws OverflowException
            // instead of wrapping.
            if (tutorialState.PercentProgressBarValueIncrease != null)
            {
                var percent = tutorialState.PercentProgressBarValueIncrease.Value / 100;
                var progressBarValue = checked(100 - oldValue) * percent;
                newValue = checked(oldValue + progressBarValue.ToInt());
            }

            _tutorialPersistenceService.ProgressBarValue = newValue;
        }
    }
}
