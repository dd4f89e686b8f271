/*
 * Persists a protection distance in pips as a root memento whose value can be read and written.
 */
using Common.Domain.Persistence;

namespace Mobile.ViewModels.Persistence
{
    public interface IProtectionViewModelMemento : IRootMemento
    {
        decimal Pips { get; set; }
    }
}
