/*
 * Creates account management commands from three services injected once into this single exported
 * instance. Each create method builds a new ManageAccountCommand, so every call returns a separate
 * command. The methods differ only in which URL member of the CId URL service they hand over.
 */
using Core.Container.Attributes;
using Mobile.Domain.CId.Configurations;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Commands
{
	/// <summary>
	/// Each call makes a new command for one account management page.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IManageAccountCommandFactory))]
	public class ManageAccountCommandFactory : IManageAccountCommandFactory
	{
		private readonly IBrowserService _browserService;
		private readonly ICIdUrlService _cIdUrlService;
		private readonly IDialogService _dialogService;

		public ManageAccountCommandFactory(ICIdUrlService cIdUrlService, IBrowserService browserService, IDialogService dialogService)
		{
			_cIdUrlService = cIdUrlService;
			_browserService = browserService;
			_dialogService = dialogService;
		}

		public IManageAccountCommand CreateManageCredentialsCommand()
		{
			// All commands from this factory share the same browser and dialog services; only the
			// URL source differs.
			return new ManageAccountCommand(_cIdUrlService.GetManageCredentialsUrl, _browserService, _dialogService);
		}

		public IManageAccountCommand CreateManagePellaroCommand()
		{
			return new ManageAccountCommand(_cIdUrlService.GetManagePellaroUrl, _browserService, _dialogService);
		}

		public IManageAccountCommand CreateManageSessionsCommand()
		{
			return new ManageAccountCommand(_cIdUrlService.GetManageSessionUrl, _browserService, _dialogService);
		}
	}
}
