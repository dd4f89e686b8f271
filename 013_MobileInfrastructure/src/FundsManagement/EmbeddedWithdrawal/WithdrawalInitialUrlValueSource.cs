/*
 * Builds the start URL of the embedded withdrawal page from the configured base address and a
 * query string of account, KYC and display parameters. It follows the deposit URL source closely.
 * The differences are that there is no amount, user id, email or broker name, the device is always
 * "mobile", and the jurisdiction comes from the KYC profile's RegionId. It is registered per
 * dependency, and CalculateValue is the hook that produces the value.
 */
using Common.Domain.Account;
using Common.Domain.Application.Configuration;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Connection;
using Common.Domain.ValueSources;
using Common.Infrastructure.Server.ProfileManagement.Translation.Extensions;
using Common.ViewModels.Localization;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Mobile.Infrastructure.Themes;
using Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal;
using System;
using System.Collections.Generic;

namespace Mobile.Infrastructure.FundsManagement.EmbeddedWithdrawal
{
    [Export(InstanceKind.PerDependency, typeof(IWithdrawalInitialUrlValueSource))]
    public class WithdrawalInitialUrlValueSource : ValueSourcePerDependency<string>, IWithdrawalInitialUrlValueSource
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IKycProfile _kycProfile;
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
        private readonly IThemeProvider _themeProvider;
        private readonly ITradingAccountInfo _tradingAccountInfo;
        private readonly IUrlLinkWithParametersBuilder _urlLinkWithParametersBuilder;

        public WithdrawalInitialUrlValueSource(IBuildConfiguration buildConfiguration, ICurrentCultureService currentCultureService,
            IDepositAssetProvider depositAssetProvider, IKycProfile kycProfile,
            IServerConnectionStatusProvider serverConnectionStatusProvider, IThemeProvider themeProvider,
            ITradingAccountInfo tradingAccountInfo, IUrlLinkWithParametersBuilder urlLinkWithParametersBuilder)
        {
            _buildConfiguration = buildConfiguration;
            _currentCultureService = currentCultureService;
            _depositAssetProvider = depositAssetProvider;
            _kycProfile = kycProfile;
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            _themeProvider = themeProvider;
            _tradingAccountInfo = tradingAccountInfo;
            _urlLinkWithParametersBuilder = urlLinkWithParametersBuilder;
        }

        protected override string CalculateValue()
        {
            // An unset or empty withdrawal URL gives an empty string, and no parameters are built.
            var path = _buildConfiguration.EmbeddedDepositWithdrawalConfiguration.WithdrawalInitialUrl;
            if (path.IsNullOrEmpty())
            {
                return string.Empty;
            }
            // Keys must stay distinct: a duplicate key in this initializer would throw when the
            // value is calculated. Null profile fields become empty values in the builder.
            var parameters = new Dictionary<string, string>
            {
                { "account", GetCurrentTraderLogin() },
                { "currency", GetCurrentCurrency() },
                { "groupId", _tradingAccountInfo.GroupId.ToString() },
                { "kycStatus", GetKycStatus() },
                { "firstName", _kycProfile.FirstName },
                { "lastName", _kycProfile.Surname },
                { "country", GetCurrentCountry() },
                { "address", _kycProfile.StreetAddress },
                { "city", _kycProfile.City },
                { "zipCode", _kycProfile.Zip },
                { "phoneNumber", _kycProfile.Phone },
                { "jurisdiction", _kycProfile.RegionId.ToString() },
                { "device", "mobile" },
                { "language", _currentCultureService.GetCurrentCultureName() },
                { "theme", GetTheme() }
            };
            return _urlLinkWithParametersBuilder.Build(path.NotNull(), parameters);
        }

        /// <summary>
        /// The login is sent only when the server connection is ready and has a current user;
        /// otherwise it is empty.
        /// </summary>
        private string GetCurrentTraderLogin()
        {
            if (_serverConnectionStatusProvider.IsReady && _serverConnectionStatusProvider.CurrentUser != null)
                return _serverConnectionStatusProvider.CurrentUser.Login.ToString();
            return string.Empty;
        }

        /// <summary>
        /// The currency name is taken from the deposit asset; it is empty until that provider is
        /// ready.
        /// </summary>
        private string GetCurrentCurrency()
        {
            if (!_depositAssetProvider.IsReady)
                return string.Empty;
            return _depositAssetProvider.DepositAsset.Name;
        }

        /// <summary>
        /// The numeric value of the proto KYC status is sent as text.
        /// </summary>
        private string GetKycStatus()
        {
            return ((Int32) _kycProfile.Status.ToProto()).ToString();
        }

        /// <summary>
        /// Sends the two-letter country code, or empty when no country is set.
        /// </summary>
        private string GetCurrentCountry()
        {
            if (_kycProfile.Country == null)
                return string.Empty;
            return _kycProfile.Country!.Alpha2;
        }

        /// <summary>
        /// Anything other than Light is reported as "dark".
        /// </summary>
        private string GetTheme()
        {
            if (_themeProvider.Theme != ViewModels.Chart.Colors.Theme.Light)
                return "dark";
            return "light";
        }
    }
}
