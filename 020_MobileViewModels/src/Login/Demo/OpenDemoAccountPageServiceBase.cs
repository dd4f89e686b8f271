/*
 * Shared base for the demo account page services. It keeps the demo account settings for
 * subclasses and hands them to ReadyStatusWrapper.
 */
using Common.Domain.Application.Ready;
using Common.Domain.GuiSettings;
using Core.GuiSettings.Model.AccountCreation;

namespace Mobile.ViewModels.Login.Demo
{
	public abstract class OpenDemoAccountPageServiceBase : ReadyStatusWrapper
	{
		protected readonly IGuiSettings<CreateDemoAccountSettingsSection> CreateDemoAccountSettings;

		protected OpenDemoAccountPageServiceBase(IGuiSettings<CreateDemoAccountSettingsSection> createDemoAccountSettings)
			: base(createDemoAccountSettings)
		{
			CreateDemoAccountSettings = createDemoAccountSettings;
		}

		/// <summary>
		/// Creation is allowed only when the settings are ready and the section permits additional
		/// demo accounts. Before the settings are ready this is false and the section is not read.
		/// </summary>
		public bool IsDemoAccountCreationAllowed => CreateDemoAccountSettings.IsReady && CreateDemoAccountSettings.Section.AllowCreationOfAdditionalDemoAccounts;
	}
}
