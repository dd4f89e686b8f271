/*
 * Value source of an int array, with no further members.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Login.Demo
{
    public interface ICreateDemoAccountLeveragesValueSource : IValueSource<int[]>
    {
    }
}
