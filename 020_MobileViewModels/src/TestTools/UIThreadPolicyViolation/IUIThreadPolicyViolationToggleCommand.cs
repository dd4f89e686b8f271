/*
 * Adds no members to IMobileCommand; its own type lets this command be injected separately.
 */
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.TestTools.UIThreadPolicyViolation
{
    public interface IUIThreadPolicyViolationToggleCommand : IMobileCommand
    {
    }
}
