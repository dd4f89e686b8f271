/*
 * Holds a settable decimal amount through the variable value source contract, nothing more.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying
{
    public interface IAmountVariableValueSource : IVariableValueSource<decimal>
    {
    }
}
