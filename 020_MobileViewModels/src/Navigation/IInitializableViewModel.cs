/*
 * Full-screen view model that is initialized asynchronously with an untyped parameter and reports
 * whether a second initialization is allowed.
 */
using System.Threading.Tasks;
using Mobile.ViewModels.Main;

namespace Mobile.ViewModels.Navigation
{
    public interface IInitializableViewModel : IFullScreenViewModel
    {
        Task InitializeAsync(object parameter);
        bool IsSecondInitializationAllowed { get; }
    }
}
