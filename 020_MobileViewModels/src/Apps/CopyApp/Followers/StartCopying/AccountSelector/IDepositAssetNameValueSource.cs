/*
 * Holds a settable string; declares no members beyond the variable value source.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector
{
    public interface IDepositAssetNameValueSource : IVariableValueSource<string>
    {
    }
}
