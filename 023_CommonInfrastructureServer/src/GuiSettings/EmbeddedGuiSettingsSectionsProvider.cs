/*
 * Serves settings sections on demand from a GUISettingsStorage that keeps each section as a
 * serialized byte array. A static table maps each section type to the storage property holding its
 * bytes. GetSection looks the requested type up, reads those bytes from the storage given to the
 * constructor, and hands them to the injected section serializer to rebuild the section object.
 * Info is built once at construction from the storage's format, version and broker name. Sections
 * are deserialized anew on each call and are never cached.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Configuration;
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
    public class EmbeddedGuiSettingsSectionsProvider : IGuiSettingsSectionsProvider
    {
        /// <summary>
        /// Shared by all instances and built once in the static constructor, then only read. Lookup
        /// is by exact Type, so a subclass of a mapped section type is not found.
        /// </summary>
        private static readonly Dictionary<Type, Func<GUISettingsStorage, byte[]>> _map;
        private readonly GUISettingsStorage _storage;
        private readonly IGuiSettingsSectionSerializer _sectionSerializer;

        static EmbeddedGuiSettingsSectionsProvider()
        {
            // IntroducingBrokersSettingsSection reads the storage's Partners bytes, and
            // ContactInformation is keyed by its own type rather than a SettingsSection type;
            // every other key reads the storage property named after the section.
            _map = new Dictionary<Type, Func<GUISettingsStorage, byte[]>>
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
                [typeof(IntroducingBrokersSettingsSection)] = storage => storage.Partners,
                [typeof(ChangingAccountPropertiesSettingsSection)] = storage => storage.ChangingAccountProperties,
                [typeof(JurisdictionSection)] = storage => storage.Jurisdiction,
                [typeof(PopularMarketsPerCountrySettingsSection)] = storage => storage.PopularMarketsPerCountry,
                [typeof(LiveDepositCurrenciesSettingsSection)] = storage => storage.LiveDepositCurrencies,
                [typeof(DemoDepositCurrenciesSettingsSection)] = storage => storage.DemoDepositCurrencies,
                [typeof(ContactInformation)] = storage => storage.ContactInformation,
            };
        }

        public EmbeddedGuiSettingsSectionsProvider(GUISettingsStorage storage, IGuiSettingsSectionSerializer sectionSerializer)
        {
            _storage = storage;
            _sectionSerializer = sectionSerializer;
            // Info is filled from the storage's values at construction time and is not refreshed
            // by any later call.
            Info = new GUISettingsInfo
            {
                Format = storage.Format,
                Version = storage.Version,
                ImmutableSimplifiedBrokerName = storage.ImmutableSimplifiedBrokerName,
            };
        }

        public ISettingsSection GetSection(Type sectionType)
        {
            // A type missing from the table raises ArgumentOutOfRangeException naming the
            // parameter; a null sectionType makes Dictionary.TryGetValue throw
            // ArgumentNullException instead.
            if (!_map.TryGetValue(sectionType, out Func<GUISettingsStorage, byte[]> sectionExtractor))
            {
                throw new ArgumentOutOfRangeException(nameof(sectionType));
            }

            // The bytes are read at call time, so the result reflects what the storage holds when
            // GetSection runs; NotNull is applied to them before they reach the serializer.
            var bytes = sectionExtractor(_storage);
            return _sectionSerializer.Deserialize(bytes.NotNull());
        }

        public GUISettingsInfo Info { get; }
    }
}
