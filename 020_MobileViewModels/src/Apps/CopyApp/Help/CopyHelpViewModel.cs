/*
 * Backs the copy help screen. It exposes a title, a URL and an analytics id, plus a command that
 * sends a help email through ISendCopyHelpEmailService. When sending throws, the failure is logged
 * and an error dialog is shown instead of being rethrown. A private cancellation token is created
 * once and shared by the send and the dialog. Dispose cancels that token, which stops both, and
 * then disposes the command.
 */
using System;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using MvvmCross.Core.ViewModels;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Services.Dialogs;
using Common.Domain.Application.Configuration;

namespace Mobile.ViewModels.Apps.CopyApp.Help
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(CopyHelpViewModel))]
    public class CopyHelpViewModel : TabOrScreenViewModel, ICopyHelpViewModel, IFullScreenViewModel, ITitleProvider
    {
        #region Fields

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("CopyHelpViewModel");
        
        private readonly IDialogService _dialogService;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly ISendCopyHelpEmailService _sendCopyHelpEmailService;

        #endregion

        #region Ctor

        public CopyHelpViewModel(
            ISendCopyHelpEmailService sendCopyHelpEmailService,
            IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IDialogService dialogService,
            IBuildConfiguration buildConfiguration)
        {
            _sendCopyHelpEmailService = sendCopyHelpEmailService;
            _dialogService = dialogService;
            // The email button is shown unless the build configuration sets
            // HideCopyHelpMessageButton.
            ShowSendEmail = !buildConfiguration.HideCopyHelpMessageButton;
            SendEmailCommand = asyncMobileRelayCommandFactory.Create(SendEmail);
            // The command only calls SendEmail when it runs, so this token exists before any send
            // can start.
            _privateCancellationToken = privateCancellationTokenFactory.Create();
        }

        #endregion

        #region Public Properties

        public bool ShowSendEmail { get; }

        public IMobileCommand SendEmailCommand { get; }

        public string AnalyticScreenId { get; } = "CopyHelp";

        public string Title { get; } = MobileStrings.Copy_miriNexCopyHelp;
        public string Url { get;  } = "https://help.platform.example/menu/copy";

        #endregion

        #region Private methods

        /// <summary>
        /// Catches every exception from the send, so the command's task does not fault from it. The
        /// failure is logged as a warning, and a message box names the help address to write to.
        /// </summary>
        private async Task SendEmail()
        {
            try
            {
                await _sendCopyHelpEmailService.SendCopyHelpEmail(_privateCancellationToken.PublicToken);
            }
            catch (Exception e)
            {
                _logger.Warn(e, "Error during sending copy help email");
                // The dialog uses the same public token as the send, so Dispose also cancels a
                // dialog that is still open.
                await _dialogService.ShowMessageBoxAsync(MobileStrings.Error,
                    string.Format(MobileStrings.Copy_CantOpenEmailApplication_0_, "copy@platform.example"),
                    MobileStrings.OK, _privateCancellationToken.PublicToken);
            }
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            // The token is cancelled before the command is disposed, so a send or dialog still
            // running sees the cancellation.
            _privateCancellationToken.Cancel();
            SendEmailCommand.Dispose();
        }

        #endregion
    }
}
