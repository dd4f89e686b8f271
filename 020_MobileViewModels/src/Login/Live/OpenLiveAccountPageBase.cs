/*
 * Shared base for live-account page services. It ties ready status to the live-account settings
 * and decides whether extra live accounts may be created.
 */
using Common.Domain.Application.Ready;
using Common.Domain.GuiSettings;
using Core.GuiSettings.Model.AccountCreation;
using System.Linq;
using Common.Domain.Application.Configuration;

namespace Mobile.ViewModels.Login.Live
{
    public abstract class OpenLiveAccountPageBase : ReadyStatusWrapper
    {
		protected readonly IGuiSettings<CreateLiveAccountSettingsSection> CreateLiveAccountSettings;
		private readonly IBuildConfiguration _buildConfiguration;

		protected OpenLiveAccountPageBase(IGuiSettings<CreateLiveAccountSettingsSection> createLiveAccountSettings,
			IBuildConfiguration buildConfiguration)
            :base(createLiveAccountSettings)
        {
			CreateLiveAccountSettings = createLiveAccountSettings;
			_buildConfiguration = buildConfiguration;
		}

		public bool IsLiveAccountCreationAllowed
		{
			get
			{
				// All three must hold: the settings are ready, additional live accounts are
				// allowed, and the build lists no featured brokers. A single featured broker
				// disables creation.
				return CreateLiveAccountSettings.IsReady
					&& CreateLiveAccountSettings.Section.AllowCreationOfAdditionalLiveAccounts && !_buildConfiguration.FeaturedBrokersConfiguration.FeaturedBrokers.Any();
			}
		}
    }
}
