/*
 * Stores GUISettings on disk as one file per settings section, plus an info file that holds the
 * format, version and broker name, and reads single sections back on demand. StoreAsync writes all
 * sections concurrently and writes the info file only after they all finish. Load treats the store
 * as empty unless the info file and every section file exist; it then takes the version from the
 * info file, which is read once and cached. GetSection looks up a section's path by its type in a
 * static map and deserializes that one file.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.FileManagement;
using Core.Framework.Extension.Serialization;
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
  public class LocalGuiSettingsStorage : ILocalGuiSettingsStorage, IGuiSettingsSectionsProvider
  {
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(LocalGuiSettingsStorage));

    private readonly IBinarySerializer _binarySerializer;
    private readonly IFileService _fileService;
    private readonly IGuiSettingsPathService _pathService;
    private readonly IGuiSettingsSectionSerializer _sectionSerializer;

    /// <summary>
    /// Maps each section type to the path-service property for its file, with 25 entries matching
    /// the section files that Update writes and HasStoredVersion checks;
    /// IntroducingBrokersSettingsSection is kept in the Partners file. A new section must be added
    /// here, in HasStoredVersion and in Update, or else GetSection rejects it or Load does not
    /// require its file.
    /// </summary>
    private static readonly Dictionary<Type, Func<IGuiSettingsPathService, string>> _map = new Dictionary<Type, Func<IGuiSettingsPathService, string>>
    {
      [typeof(CreateDemoAccountSettingsSection)] = service => service.CreateDemoAccount,
      [typeof(CreateLiveAccountSettingsSection)] = service => service.CreateLiveAccount,
      [typeof(ChartsSettingsSection)] = service => service.Charts,
      [typeof(FundsManagementSettingsSection)] = service => service.FundsManagement,
      [typeof(UserTimeOffsetSettingsSection)] = service => service.UserTimeOffset,
      [typeof(ColorSchemeSettingsSection)] = service => service.ColorScheme,
      [typeof(ApplicationLayoutSettingsSection)] = service => service.ApplicationLayout,
      [typeof(StartupActionsSettingsSection)] = service => service.StartupActions,
      [typeof(CloseActionSettingsSection)] = service => service.CloseAction,
      [typeof(PELLAROSettingsSection)] = service => service.PELLARO,
      [typeof(MarketWatchSettingsSection)] = service => service.MarketWatch,
      [typeof(AdditionalTabInTradeWatchSettingsSection)] = service => service.AdditionalTabInTradeWatch,
      [typeof(LinksSettingsSection)] = service => service.Links,
      [typeof(LeveragesSettingsSection)] = service => service.Leverages,
      [typeof(LanguageSettingsSection)] = service => service.Language,
      [typeof(ProfileManagementSettingsSection)] = service => service.ProfileManagement,
      [typeof(ChangePasswordSettingsSection)] = service => service.ChangePassword,
      [typeof(IntroducingBrokersSettingsSection)] = service => service.Partners,
      [typeof(ChangingAccountPropertiesSettingsSection)] = service => service.ChangingAccountProperties,
      [typeof(JurisdictionSection)] = service => service.Jurisdiction,
      [typeof(PopularMarketsPerCountrySettingsSection)] = service => service.PopularMarketsPerCountry,
      [typeof(ContactInformation)] = service => service.ContactInformation,
      [typeof(DepositCurrenciesSettingsSection)] = service => service.DepositCurrencies,
      [typeof(LiveDepositCurrenciesSettingsSection)] = service => service.LiveDepositCurrencies,
      [typeof(DemoDepositCurrenciesSettingsSection)] = service => service.DemoDepositCurrencies
    };

    public LocalGuiSettingsStorage(IBinarySerializer binarySerializer, IGuiSettingsPathService pathService, IFileService fileService, IGuiSettingsSectionSerializer sectionSerializer)
    {
      _binarySerializer = binarySerializer;
      _fileService = fileService;
      _sectionSerializer = sectionSerializer;
      _pathService = pathService;
    }

    ISettingsSection IGuiSettingsSectionsProvider.GetSection(Type sectionType)
    {
      // Lookup is by exact type, so any type that is not a key, including one derived from a
      // listed type, throws ArgumentOutOfRangeException.
      if (!_map.TryGetValue(sectionType, out var pathGetter))
      {
        throw new ArgumentOutOfRangeException(nameof(sectionType));
      }

      var path = pathGetter(_pathService);

      // The stream is disposed whether deserialization returns or throws; each call reads the file
      // again, and nothing is cached per section.
      using (var stream = _fileService.OpenRead(path))
      {
        return _sectionSerializer.Deserialize(stream);
      }
    }

    /// <summary>
    /// Filled on the first access of Info and reused afterwards; no method here resets it.
    /// </summary>
    private GUISettingsInfo _info;
    GUISettingsInfo IGuiSettingsSectionsProvider.Info => _info ?? (_info = LoadGuiSettingsInfo());

    public string Version { get; private set; }
    /// <summary>
    /// True when any expected file is missing or loading threw; it stays false until Load runs.
    /// </summary>
    public bool IsEmpty { get; private set; }
    /// <summary>
    /// Returns this instance, which gives callers the explicitly implemented GetSection and Info
    /// without a cast.
    /// </summary>
    public IGuiSettingsSectionsProvider SectionsProvider => this;

    public async Task StoreAsync(string version, GUISettings settings)
    {
      // Only awaits Update, so exceptions from the file writes propagate to the caller.
      await Update(version, settings);
    }

    public void Load()
    {
      try
      {
        // A store missing even one of its 26 files counts as empty, and Version is then left as it
        // was.
        IsEmpty = !HasStoredVersion();

        if (IsEmpty)
        {
          return;
        }

        // Reading Info forces the info file to be read and cached; any read or deserialization
        // error is caught below and marks the store empty.
        Version = SectionsProvider.Info.Version;
      }
      catch (Exception ex)
      {
        IsEmpty = true;
        _logger.Warn(ex, "Cannot load Local GUI Settings");
      }
    }

    /// <summary>
    /// Checks the info file plus all 25 section paths; &amp;&amp; stops at the first missing file.
    /// </summary>
    private bool HasStoredVersion() =>
        _fileService.FileExists(_pathService.Info) &&
        _fileService.FileExists(_pathService.CreateDemoAccount) &&
        _fileService.FileExists(_pathService.CreateLiveAccount) &&
        _fileService.FileExists(_pathService.Charts) &&
        _fileService.FileExists(_pathService.FundsManagement) &&
        _fileService.FileExists(_pathService.UserTimeOffset) &&
        _fileService.FileExists(_pathService.ColorScheme) &&
        _fileService.FileExists(_pathService.ApplicationLayout) &&
        _fileService.FileExists(_pathService.StartupActions) &&
        _fileService.FileExists(_pathService.CloseAction) &&
        _fileService.FileExists(_pathService.PELLARO) &&
        _fileService.FileExists(_pathService.MarketWatch) &&
        _fileService.FileExists(_pathService.AdditionalTabInTradeWatch) &&
        _fileService.FileExists(_pathService.Links) &&
        _fileService.FileExists(_pathService.Leverages) &&
        _fileService.FileExists(_pathService.Language) &&
        _fileService.FileExists(_pathService.ProfileManagement) &&
        _fileService.FileExists(_pathService.ChangePassword) &&
        _fileService.FileExists(_pathService.Partners) &&
        _fileService.FileExists(_pathService.ChangingAccountProperties) &&
        _fileService.FileExists(_pathService.Jurisdiction) &&
        _fileService.FileExists(_pathService.PopularMarketsPerCountry) &&
        _fileService.FileExists(_pathService.ContactInformation) &&
        _fileService.FileExists(_pathService.DepositCurrencies) &&
        _fileService.FileExists(_pathService.LiveDepositCurrencies) &&
        _fileService.FileExists(_pathService.DemoDepositCurrencies);

    private GUISettingsInfo LoadGuiSettingsInfo()
    {
      byte[] fileBytes = LoadFromPath(_pathService.Info);
      return _binarySerializer.Deserialize<GUISettingsInfo>(fileBytes);
    }

    private byte[] LoadFromPath(string path)
    {
      return _fileService.ReadAllBytes(path);
    }

    private async Task StoreGuiSettingsInfo(string path, GUISettingsInfo info)
    {
      await _fileService.WriteAllBytesAsync(path, _binarySerializer.Serialize(info));
    }

    private async Task Update(string version, GUISettings guiSettings)
    {
      // Version is assigned before any file is written, so it already holds the new value while
      // the writes are in progress.
      Version = version;

      // All section writes run concurrently; if any of them throws, awaiting WhenAll rethrows
      // after all have finished, and the info file below is not written.
      await Task.WhenAll(
          Store(_pathService.CreateDemoAccount, guiSettings.CreateDemoAccount),
          Store(_pathService.CreateLiveAccount, guiSettings.CreateLiveAccount),
          Store(_pathService.Charts, guiSettings.Charts),
          Store(_pathService.FundsManagement, guiSettings.FundsManagement),
          Store(_pathService.UserTimeOffset, guiSettings.UserTimeOffset),
          Store(_pathService.ColorScheme, guiSettings.ColorScheme),
          Store(_pathService.ApplicationLayout, guiSettings.ApplicationLayout),
          Store(_pathService.StartupActions, guiSettings.StartupActions),
          Store(_pathService.CloseAction, guiSettings.CloseAction),
          Store(_pathService.PELLARO, guiSettings.PELLARO),
          Store(_pathService.MarketWatch, guiSettings.MarketWatch),
          Store(_pathService.AdditionalTabInTradeWatch, guiSettings.AdditionalTabInTradeWatch),
          Store(_pathService.Links, guiSettings.Links),
          Store(_pathService.Leverages, guiSettings.Leverages),
          Store(_pathService.DepositCurrencies, guiSettings.DepositCurrencies),
          Store(_pathService.LiveDepositCurrencies, guiSettings.LiveDepositCurrenciesSettingsSection),
          Store(_pathService.DemoDepositCurrencies, guiSettings.DemoDepositCurrenciesSettingsSection),
          Store(_pathService.Language, guiSettings.Language),
          Store(_pathService.ProfileManagement, guiSettings.ProfileManagement),
          Store(_pathService.ChangePassword, guiSettings.ChangePassword),
          Store(_pathService.Partners, guiSettings.IntroducingBrokers),
          Store(_pathService.ChangingAccountProperties, guiSettings.ChangingAccountProperties),
          Store(_pathService.Jurisdiction, guiSettings.Jurisdiction),
          Store(_pathService.PopularMarketsPerCountry, guiSettings.PopularMarketsPerCountry),
          Store(_pathService.ContactInformation, guiSettings.ContactInformation));

      // The info file is written last, so it appears only after every section write has completed
      // without throwing.
      await StoreGuiSettingsInfo(_pathService.Info, GetInfoSection(version, guiSettings));
    }

    private static GUISettingsInfo GetInfoSection(string version, GUISettings settings)
    {
      // Only Format, the given version and the broker name go into the info file; section contents
      // live in their own files.
      return new GUISettingsInfo
      {
        Format = settings.Format,
        Version = version,
        ImmutableSimplifiedBrokerName = settings.ImmutableSimplifiedBrokerName
      };
    }

    private async Task Store(string path, ISettingsSection section)
    {
      // A null section is skipped and leaves any file already at that path; if no file exists
      // there, HasStoredVersion reports the store as empty on the next Load.
      if (section != null)
      {
        await _fileService.WriteAllBytesAsync(path, _sectionSerializer.Serialize(section));
      }
    }
  }
}
