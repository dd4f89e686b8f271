/*
 * Value source of a bool; declares no members of its own.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.LeverageChangeRequest
{
    public interface ILeverageChangeRequestAvailabilityValueSource : IValueSource<bool>
    {
    }
}
