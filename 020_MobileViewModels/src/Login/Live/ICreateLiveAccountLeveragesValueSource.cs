/*
 * Value source of an int array; the interface adds nothing.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Login.Live
{
    public interface ICreateLiveAccountLeveragesValueSource : IValueSource<int[]>
    {
    }
}
