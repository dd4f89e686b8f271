/*
 * Value source yielding a ConnectionStatusType, with no members of its own.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Main.ConnectionStatus
{
    public interface IConnectionStatusTypeValueSource : IValueSource<ConnectionStatusType>
    {
    }
}
