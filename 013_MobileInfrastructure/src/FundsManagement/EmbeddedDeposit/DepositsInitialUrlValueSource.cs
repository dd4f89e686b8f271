/*
 * Builds the start URL of the embedded deposit page: the configured base address plus a query
 * string of account, profile, locale and display parameters. It is registered per dependency, so
 * each consumer gets its own instance carrying its own amount. CalculateValue is the
 * ValueSourcePerDependency hook that produces the value, and IUrlLinkWithParametersBuilder encodes
 * each key and value. A parameter whose source is not ready, or has no user, is sent as an empty
 * string rather than left out.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.Application.Configuration;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Connection;
using Common.Domain.GuiSettings;
using Common.Domain.ValueSources;
using Common.Infrastructure.Server.ProfileManagement.Translation.Extensions;
using Common.ViewModels.Localization;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.GuiSettings;
using Core.GuiSettings.Model;
using Mobile.Infrastructure.Themes;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;

namespace Mobile.Infrastructure.FundsManagement.EmbeddedDeposit
{
    [Export(InstanceKind.PerDependency, typeof(IDepositsInitialUrlValueSource))]
    public class DepositsInitialUrlValueSource : ValueSourcePerDependency<string>, IDepositsInitialUrlValueSource
    {
        /// <summary>
        /// When null, the "amount" parameter is empty, because a nullable without a value formats
        /// as "". A set value is formatted with the current culture, so 12.5 can become "12,5"
        /// under some cultures.
        /// </summary>
        private readonly decimal? _amount;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IDeviceInfoService _deviceInfoService;
        private readonly ICachedGuiSettings<JurisdictionSection> _jurisdictionGuiSettings;
        private readonly IKycProfile _kycProfile;
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
        private readonly IThemeProvider _themeProvider;
        private readonly ITradingAccountInfo _tradingAccountInfo;
        private readonly IUrlLinkWithParametersBuilder _urlLinkWithParametersBuilder;

        /// <summary>
        /// The amount is the one argument that is not a service; it stays fixed for the life of
        /// this instance.
        /// </summary>
        public DepositsInitialUrlValueSource(decimal? amount, IBuildConfiguration buildConfiguration,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider, ICurrentCultureService currentCultureService,
            IDepositAssetProvider depositAssetProvider, IDeviceInfoService deviceInfoService,
            ICachedGuiSettings<JurisdictionSection> jurisdictionGuiSettings, IKycProfile kycProfile,
            IServerConnectionStatusProvider serverConnectionStatusProvider, IThemeProvider themeProvider,
            ITradingAccountInfo tradingAccountInfo, IUrlLinkWithParametersBuilder urlLinkWithParametersBuilder)
        {
            _amount = amount;
            _buildConfiguration = buildConfiguration;
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            _currentCultureService = currentCultureService;
            _depositAssetProvider = depositAssetProvider;
            _deviceInfoService = deviceInfoService;
            _jurisdictionGuiSettings = jurisdictionGuiSettings;
            _kycProfile = kycProfile;
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            _themeProvider = themeProvider;
            _tradingAccountInfo = tradingAccountInfo;
            _urlLinkWithParametersBuilder = urlLinkWithParametersBuilder;
        }

        protected override string CalculateValue()
        {
            // With no base URL configured, the result is an empty string and no parameters are
            // gathered at all.
            var path = _buildConfiguration.EmbeddedDepositWithdrawalConfiguration.DepositInitialUrl;
            if (path.IsNullOrEmpty())
            {
                return string.Empty;
            }
            // Profile fields such as FirstName are passed as they are; the builder turns null
            // values into empty strings. The jurisdiction here comes from the GUI settings section
            // Id, whereas the withdrawal URL uses the KYC RegionId.
            var parameters = new Dictionary<string, string>
            {
                { "account", GetCurrentTraderLogin() },
                { "currency", GetCurrentCurrency() },
                { "kycStatus", GetKycStatus() },
                { "groupId", _tradingAccountInfo.GroupId.ToString() },
                { "firstName", _kycProfile.FirstName },
                { "lastName", _kycProfile.Surname },
                { "country", GetCurrentCountry() },
                { "address", _kycProfile.StreetAddress },
                { "city", _kycProfile.City },
                { "zipCode", _kycProfile.Zip },
                { "phoneNumber", _kycProfile.Phone },
                { "userId", GetUserId() },
                { "email", GetEmail() },
                { "jurisdiction", _jurisdictionGuiSettings.Section.Id.ToString() },
                { "device", _deviceInfoService.Platform.ToLower() },
                { "language", _currentCultureService.GetCurrentCultureName() },
                { "brokername", _buildConfiguration.BrokerInfo.BrokerName },
                { "amount", _amount.ToString() },
                { "theme", GetTheme() }
            };
            // NotNull only satisfies the nullable contract here, since the empty check above has
            // already passed.
            return _urlLinkWithParametersBuilder.Build(path.NotNull(), parameters);
        }

        /// <summary>
        /// Sends the login only when the server connection is ready and has a current user;
        /// otherwise the value is empty.
        /// </summary>
        private string GetCurrentTraderLogin()
        {
            if (_serverConnectionStatusProvider.IsReady && (_serverConnectionStatusProvider.CurrentUser != null))
                return _serverConnectionStatusProvider.CurrentUser.Login.ToString();
            return string.Empty;
        }

        /// <summary>
        /// The currency is the deposit asset's name, or empty while the asset provider is not
        /// ready.
        /// </summary>
        private string GetCurrentCurrency()
        {
            if (!_depositAssetProvider.IsReady)
                return string.Empty;
            return _depositAssetProvider.DepositAsset.Name;
        }

        /// <summary>
        /// Sends the numeric value of the proto KYC status, not its name. For example, a proto
        /// value of 2 becomes "2".
        /// </summary>
        private string GetKycStatus()
        {
            return ((Int32) _kycProfile.Status.ToProto()).ToString();
        }

        /// <summary>
        /// Sends the two-letter country code, or empty when the profile has no country.
        /// </summary>
        private string GetCurrentCountry()
        {
            if (_kycProfile.Country == null)
                return string.Empty;
            return _kycProfile.Country!.Alpha2;
        }

        /// <summary>
        /// Both the user id and the email need the CId connection to be ready and a logged-in user
        /// to be present.
        /// </summary>
        private string GetUserId()
        {
            if (_cIdMainConnectionStatusProvider.IsReady && (_cIdMainConnectionStatusProvider.LoggedInUser != null))
                return _cIdMainConnectionStatusProvider.LoggedInUser.UserId.ToString();
            return string.Empty;
        }

        /// <summary>
        /// Same readiness rule as GetUserId; if either condition fails, the email is sent empty.
        /// </summary>
        private string GetEmail()
        {
            if (_cIdMainConnectionStatusProvider.IsReady && (_cIdMainConnectionStatusProvider.LoggedInUser != null))
                return _cIdMainConnectionStatusProvider.LoggedInUser.Email;
            return string.Empty;
        }

        /// <summary>
        /// Any theme other than Light maps to "dark", so a newly added theme value would be sent as
        /// dark.
        /// </summary>
        private string GetTheme()
        {
            if (_themeProvider.Theme != ViewModels.Chart.Colors.Theme.Light)
                return "dark";
            return "light";
        }
    }
}
