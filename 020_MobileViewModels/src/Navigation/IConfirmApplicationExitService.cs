/*
 * Exposes a single Start operation for the exit confirmation flow.
 */
namespace Mobile.ViewModels.Navigation
{
    public interface IConfirmApplicationExitService
    {
        void Start();
    }
}
