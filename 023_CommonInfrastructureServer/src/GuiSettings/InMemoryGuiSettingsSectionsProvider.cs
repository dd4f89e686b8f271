/*
 * Serves settings sections from a GUISettings object that is already deserialized and held in
 * memory. A static table maps each section type to the GUISettings property that holds that
 * section. GetSection looks the requested type up and returns that property's value directly, with
 * no serializer involved. Info takes format and broker name from the settings but takes the
 * version from the separate constructor argument.
 */
using System;
using System.Collections.Generic;
using Core.Framework.Extension.Exceptions;
using Core.GuiSettings.Model;
using Core.GuiSettings.Model.AccountCreation;
using Core.GuiSettings.Model.ApplicationLayout;
using Core.GuiSettings.Model.ChartSettings;
using Core.GuiSettings.Model.ColorScheme;
using Core.GuiSettings.Model.PELLARO;
using Core.GuiSettings.Model.FundsManagement;
using Core.GuiSettings.Model.Links;
using Core.GuiSettings.Model.MarketWatch;

namespace Common.Infrastructure.Server.GuiSettings
{
    public class InMemoryGuiSettingsSectionsProvider : IGuiSettingsSectionsProvider
    {
        private readonly GUISettings _settings;
        /// <summary>
        /// Built once for all instances in the static constructor and only read after that; lookup
        /// is by exact Type.
        /// </summary>
        private static readonly Dictionary<Type, Func<GUISettings, ISettingsSection>> _map;

        static InMemoryGuiSettingsSectionsProvider()
        {
            // Keys match the embedded provider's table, but IntroducingBrokersSettingsSection
            // reads the IntroducingBrokers property and the two deposit-currency section types
            // read properties ending in SettingsSection, because GUISettings names these members
            // differently from the storage.
            _map = new Dictionary<Type, Func<GUISettings, ISettingsSection>>
            {
                [typeof(CreateDemoAccountSettingsSection)] = storage => storage.CreateDemoAccount,
                [typeof(CreateLiveAccountSettingsSection)] = storage => storage.CreateLiveAccount,
                [typeof(ChartsSettingsSection)] = storage => storage.Charts,
                [typeof(FundsManagementSettingsSection)] = storage => storage.FundsManagement,
                [typeof(UserTimeOffsetSettingsSection)] = storage => storage.UserTimeOffset,
                [typeof(ColorSchemeSettingsSection)] = storage => storage.ColorScheme,
                [typeof(ApplicationLayoutSettingsSection)] = storage => storage.ApplicationLayout,
                [typeof(StartupActionsSettingsSection)] = storage => storage.StartupActions,
                [typeof(CloseActionSettingsSection)] = storage => storage.CloseAction,
                [typeof(PELLAROSettingsSection)] = storage => storage.PELLARO,
                [typeof(MarketWatchSettingsSection)] = storage => storage.MarketWatch,
                [typeof(AdditionalTabInTradeWatchSettingsSection)] = storage => storage.AdditionalTabInTradeWatch,
                [typeof(LinksSettingsSection)] = storage => storage.Links,
                [typeof(LeveragesSettingsSection)] = storage => storage.Leverages,
                [typeof(DepositCurrenciesSettingsSection)] = storage => storage.DepositCurrencies,
                [typeof(LanguageSettingsSection)] = storage => storage.Language,
                [typeof(ProfileManagementSettingsSection)] = storage => storage.ProfileManagement,
                [typeof(ChangePasswordSettingsSection)] = storage => storage.ChangePassword,
                [typeof(IntroducingBrokersSettingsSection)] = storage => storage.IntroducingBrokers,
                [typeof(ChangingAccountPropertiesSettingsSection)] = storage => storage.ChangingAccountProperties,
                [typeof(JurisdictionSection)] = storage => storage.Jurisdiction,
                [typeof(PopularMarketsPerCountrySettingsSection)] = storage => storage.PopularMarketsPerCountry,
                [typeof(LiveDepositCurrenciesSettingsSection)] = storage => storage.LiveDepositCurrenciesSettingsSection,
                [typeof(DemoDepositCurrenciesSettingsSection)] = storage => storage.DemoDepositCurrenciesSettingsSection,
                [typeof(ContactInformation)] = storage => storage.ContactInformation,
            };
        }

        /// <summary>
        /// Info is built once here and does not follow later changes to the settings object.
        /// </summary>
        public InMemoryGuiSettingsSectionsProvider(GUISettings settings, string version)
        {
            _settings = settings;
            Info = new GUISettingsInfo
            {
                Format = settings.Format,
                Version = version,
                ImmutableSimplifiedBrokerName = settings.ImmutableSimplifiedBrokerName,
            };
        }

        public ISettingsSection GetSection(Type sectionType)
        {
            // Unmapped types raise ArgumentOutOfRangeException, and a null sectionType makes
            // TryGetValue throw ArgumentNullException.
            if (!_map.TryGetValue(sectionType, out Func<GUISettings, ISettingsSection> sectionExtractor))
            {
                throw new ArgumentOutOfRangeException(nameof(sectionType));
            }

            // The section is read from the settings at call time and passed through NotNull before
            // being returned, without any serialization step.
            return sectionExtractor(_settings).NotNull();
        }

        public GUISettingsInfo Info { get; }
    }
}
