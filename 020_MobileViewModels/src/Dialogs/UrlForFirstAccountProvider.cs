/*
 * Exposes the demo and live account creation URLs taken from two GUI settings sections. Each
 * property checks readiness on every read. A caller that got null earlier therefore gets the URL
 * once that section reports ready, without recreating this single instance.
 */
using Common.Domain.GuiSettings;
using Core.Container.Attributes;
using Core.GuiSettings.Model.AccountCreation;

namespace Mobile.ViewModels.Dialogs
{
    /// <summary>
    /// Reads the account creation URLs from the GUI settings; a URL is null while its settings are
    /// not ready.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IUrlForFirstAccountProvider))]
    public class UrlForFirstAccountProvider : IUrlForFirstAccountProvider
    {
        private readonly IGuiSettings<CreateDemoAccountSettingsSection> _createDemoAccountSettings;
        private readonly IGuiSettings<CreateLiveAccountSettingsSection> _createLiveAccountSettings;

        public UrlForFirstAccountProvider(IGuiSettings<CreateDemoAccountSettingsSection> createDemoAccountSettings,
            IGuiSettings<CreateLiveAccountSettingsSection> createLiveAccountSettings)
        {
            _createDemoAccountSettings = createDemoAccountSettings;
            _createLiveAccountSettings = createLiveAccountSettings;
        }

        /// <summary>
        /// Section is read only when IsReady is true, so a section that is not ready is never
        /// touched.
        /// </summary>
        public string CreateFirstDemoAccountUrl =>
            _createDemoAccountSettings.IsReady ? _createDemoAccountSettings.Section.CreateAccountUrl : null;

        /// <summary>
        /// The live URL follows the same rule independently, so one URL can be available while the
        /// other is still null.
        /// </summary>
        public string CreateFirstLiveAccountUrl =>
            _createLiveAccountSettings.IsReady ? _createLiveAccountSettings.Section.CreateAccountUrl : null;
    }
}
