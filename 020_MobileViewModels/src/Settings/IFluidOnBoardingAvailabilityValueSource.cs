/*
 * A value source of nullable bool, so it can report true, false or no value.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Settings
{
    public interface IFluidOnBoardingAvailabilityValueSource : IValueSource<bool?>
    {
    }
}
