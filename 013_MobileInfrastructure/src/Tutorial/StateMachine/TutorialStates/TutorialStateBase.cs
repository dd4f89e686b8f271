/*
 * Shared base for tutorial states. It stores the TutorialStep given at construction and supplies
 * defaults for the rest of ITutorialState. By default a state has no Id, animation, text or
 * button; it handles events, shows the progress bar and labels a button with the localized Next
 * string. Subclasses must override only the two progress increases.
 */
using System.Threading.Tasks;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    public abstract class TutorialStateBase : ITutorialState
    {
        protected TutorialStateBase(TutorialStep tutorialStep)
        {
            TutorialStep = tutorialStep;
        }

        public virtual string Id => default;

        public abstract int? AbsoluteProgressBarValueIncrease { get; }
        
        public abstract double? PercentProgressBarValueIncrease { get; }
        
        public TutorialStep TutorialStep { get; }
        
        public virtual bool HandleEvents => true;
        
        public virtual string AnimationFileName => default;

        public virtual bool ShowBalanceLine => default;

        public virtual bool HasButton => default;

        public virtual string ButtonName => MobileStrings.Next;

        public virtual bool HasProgressBar => true;

        public virtual Task<string> GetText(IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult(default(string));
        }
        
        public virtual void Dispose() { }
    }
}
