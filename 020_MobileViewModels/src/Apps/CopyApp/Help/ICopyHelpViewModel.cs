/*
 * Full-screen, disposable help view model with a URL, a send-email visibility flag and its
 * command.
 */
using System;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.Help
{
	public interface ICopyHelpViewModel : IFullScreenViewModel, IDisposable
	{
		string Url { get; }
		bool ShowSendEmail { get; }
		IMobileCommand SendEmailCommand { get; }
	}
}
