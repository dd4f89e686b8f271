/*
 * Adds a strongly typed InitializeAsync overload to IInitializableViewModel; the type parameter is
 * contravariant.
 */
using System.Threading.Tasks;
using Mobile.ViewModels.Main;

namespace Mobile.ViewModels.Navigation
{
    public interface IFullScreenViewModelWithParameter<in TInitParameter> : IInitializableViewModel
    {
        Task InitializeAsync(TInitParameter parameter);
    }
}
