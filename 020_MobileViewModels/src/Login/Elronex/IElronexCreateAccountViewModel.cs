/*
 * A full-screen view model type that declares no members.
 */
namespace Mobile.ViewModels.Login.Elronex
{
    public interface IElronexCreateAccountViewModel : IFullScreenViewModel
    {
    }
}
