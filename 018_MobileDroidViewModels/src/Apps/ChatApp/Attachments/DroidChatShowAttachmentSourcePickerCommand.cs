/*
 * Command that opens the Android chat attachment source picker by pushing its view model type onto
 * navigation with a null parameter. The base is constructed with true, and the push happens in the
 * main-thread execute override.
 */
using Mobile.Droid.ViewModels;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;

namespace Mobile.Droid.ViewModels.Apps.ChatApp.Attachments
{
    public class DroidChatShowAttachmentSourcePickerCommand : MobileCommandBase,
        IChatShowAttachmentSourcePickerCommand
    {
        private readonly INavigationService _navigationService;

        public DroidChatShowAttachmentSourcePickerCommand(INavigationService navigationService) : base(true)
        {
            _navigationService = navigationService;
        }

        protected override void ExecuteForMainThread()
        {
            _navigationService.Push(typeof(DroidChatAttachmentSourcePickerViewModel), null);
        }
    }
}
