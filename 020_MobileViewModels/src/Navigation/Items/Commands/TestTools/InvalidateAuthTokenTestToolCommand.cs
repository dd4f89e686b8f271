/*
 * Test-tool command that overwrites the stored CId auth token with a fixed constant and then shows
 * a dialog asking the user to restart the app.
 */
using Core.Container.Attributes;
using Common.Infrastructure.Server.Connection.CId.Authentication;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Navigation.Items.Commands.TestTools
{
	[Export(InstanceKind.PerDependency, typeof(IInvalidateAuthTokenTestToolCommand))]
    public sealed class InvalidateAuthTokenTestToolCommand : MobileCommandBase, IInvalidateAuthTokenTestToolCommand
    {
        /// <summary>
        /// Value written over the auth token; it replaces whatever token the login service held
        /// before.
        /// </summary>
        private const string InvalidAuthToken = "1";
        private readonly ICIdLoginService _cidLoginService;
        private readonly IDialogService _dialogService;

        public InvalidateAuthTokenTestToolCommand(IDialogService dialogService, ICIdLoginService cidLoginService)
            : base(true)
        {
            _dialogService = dialogService;
            _cidLoginService = cidLoginService;
        }
        
        protected override void ExecuteForMainThread()
        {
            _cidLoginService.AuthToken = InvalidAuthToken;
            // The dialog is requested without awaiting it; its text asks for a restart for the
            // token change to take effect.
            _dialogService.ShowDialogAsync("Invalidate AuthToken", "Invalidate AuthToken completed successfully!\nPlease restart the app for the applied changes to take effect.", MobileStrings.OK);
        }
    }
}
