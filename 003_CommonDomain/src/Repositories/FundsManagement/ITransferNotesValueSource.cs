/*
 * A value source of strings that depends on another value.
 */
namespace Common.Domain.Repositories.FundsManagement
{
    using Common.Domain.ValueSources;

    public interface ITransferNotesValueSource : IValueSourcePerDependency<string>
    {
    }
}
