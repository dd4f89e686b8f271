/*
 * Supplies the built-in GUI settings from the build configuration. It also fills in a missing demo
 * or live deposit currency section of a GUISettings object from its general DepositCurrencies
 * section. The provider builds its sections provider once, in the constructor, over the configured
 * GUISettingsStorage, while Version reads that storage on every access. The extension methods do
 * not depend on the provider; they are called on an already loaded GUISettings together with a
 * logger.
 */
using Common.Domain.Application.Configuration;
using Common.Domain.GuiSettings;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.GuiSettings.Model;
using ILogger = Core.Framework.Extension.Application.Instrumentation.Log.ILogger;

namespace Common.Infrastructure.Server.GuiSettings
{
	/// <summary>
	/// Registered per dependency, so each consumer gets its own provider with its own sections
	/// provider instance.
	/// </summary>
	[Export(InstanceKind.PerDependency, typeof(IBuiltInGuiSettingsProvider))]
	public class BuiltInGuiSettingsProvider : IBuiltInGuiSettingsProvider
	{
		private readonly IGUISettingsBuildConfiguration _buildConfiguration;

		public BuiltInGuiSettingsProvider(IGUISettingsBuildConfiguration buildConfiguration)
		{
			_buildConfiguration = buildConfiguration;
			// The storage object is captured here, so if a different storage object is assigned
			// later, GuiSectionsProvider does not see it, although Version does.
			GuiSectionsProvider = CreateGuiSettingsSectionsProvider(_buildConfiguration.GUISettingsStorage);
		}

		public string Version => _buildConfiguration.GUISettingsStorage.Version;
		public IGuiSettingsSectionsProvider GuiSectionsProvider { get; }

		private static IGuiSettingsSectionsProvider CreateGuiSettingsSectionsProvider(GUISettingsStorage storage)
		{
			return new EmbeddedGuiSettingsSectionsProvider(storage, new GuiSettingsSectionSerializer());
		}
	}

	internal static class DepositCurrenciesSettingsSectionExtensions
	{
		/// <summary>
		/// An existing demo section is never overwritten. If the demo section is missing and
		/// DepositCurrencies is also null, only a warning is logged and the section stays null.
		/// </summary>
		internal static void SetDemoDepositCurrenciesSettingsSectionIfEmpty(this GUISettings guiSettings, ILogger logger)
		{
			if (guiSettings.DemoDepositCurrenciesSettingsSection != null)
				return;

			if (guiSettings.DepositCurrencies == null)
			{
				logger.Warn($"{nameof(guiSettings.DepositCurrencies)} is null");
				return;
			}

			logger.Warn("DemoDepositCurrenciesSettingsSection settings section was not found! DepositCurrencies will be used instead.");
			// The derived demo section takes the same allowed currencies, default currency and
			// per-country rules as DepositCurrencies.
			guiSettings.DemoDepositCurrenciesSettingsSection = guiSettings.DepositCurrencies.ToDemoDepositCurrenciesSettingsSection();
		}

		internal static void SetLiveDepositCurrenciesSettingsSectionIfEmpty(this GUISettings guiSettings, ILogger logger)
		{
			// Follows the same rules as the demo variant: an existing live section is kept, and
			// the section stays null with a warning when there is nothing to derive it from.
			if (guiSettings.LiveDepositCurrenciesSettingsSection != null)
				return;

			if (guiSettings.DepositCurrencies == null)
			{
				logger.Warn($"{nameof(guiSettings.DepositCurrencies)} is null");
				return;
			}

			logger.Warn("LiveDepositCurrenciesSettingsSection settings section was not found! DepositCurrencies will be used instead.");
			guiSettings.LiveDepositCurrenciesSettingsSection = guiSettings.DepositCurrencies.ToLiveDepositCurrenciesSettingsSection();
		}

		private static DemoDepositCurrenciesSettingsSection ToDemoDepositCurrenciesSettingsSection(this DepositCurrenciesSettingsSection depositCurrenciesSettingsSection)
		{
			return new DemoDepositCurrenciesSettingsSection
			{
				AllowedDepositCurrencies = depositCurrenciesSettingsSection.AllowedDepositCurrencies,
				DefaultDepositCurrency = depositCurrenciesSettingsSection.DefaultDepositCurrency,
				CurrencyPerCountryIsoRules = depositCurrenciesSettingsSection.CurrencyPerCountryIsoRules
			};
		}

		private static LiveDepositCurrenciesSettingsSection ToLiveDepositCurrenciesSettingsSection(this DepositCurrenciesSettingsSection depositCurrenciesSettingsSection)
		{
			return new LiveDepositCurrenciesSettingsSection
			{
				AllowedDepositCurrencies = depositCurrenciesSettingsSection.AllowedDepositCurrencies,
				DefaultDepositCurrency = depositCurrenciesSettingsSection.DefaultDepositCurrency,
				CurrencyPerCountryIsoRules = depositCurrenciesSettingsSection.CurrencyPerCountryIsoRules
			};
		}
	}
}
