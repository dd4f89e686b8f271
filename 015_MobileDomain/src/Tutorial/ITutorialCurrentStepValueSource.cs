using Common.Domain.ValueSources;
using Mobile.Domain.Tutorial.StateMachine;

namespace Mobile.Domain.Tutorial
{
    /// <summary>
    /// The state of the tutorial step in progress; null while no tutorial runs.
    /// </summary>
    public interface ITutorialCurrentStepValueSource : IValueSource<ITutorialState>
    {
    }
}
