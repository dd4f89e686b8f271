/*
 * Builds the HTTPS statistics report URL on port 443. Its query starts with fixed pairs: machine
 * id, application name, broker name and account kind. The caller's raw query string follows them.
 * For example, "x=1" gives "id=…&a=…&b=…&ac=d&x=1" for a demo account.
 */
using System;
using Common.Container.Helpers.Attributes;
using Common.Domain.Account;
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Core.Container.Lifetime;
using Core.Framework.Extension.Application.Instrumentation;

namespace Common.Infrastructure.Connection.QualityStatistics
{
	[Export(InstanceKind.Single, typeof(IStatisticReportUriProvider))]
	public class StatisticReportUriProvider : IStatisticReportUriProvider
	{
		private readonly ITradingAccountInfo _tradingAccountInfo;
		private readonly IProductInfoProvider _productInfoProvider;
		private readonly IUserMachineIdProvider _userMachineIdProvider;
		/// <summary>
		/// Replaced on every GetDefaultQuery call, so pairs from earlier URIs do not accumulate.
		/// </summary>
		private QueryStringBuilder _queryStringBuilder;

		public StatisticReportUriProvider(IUserMachineIdProvider userMachineIdProvider, IProductInfoProvider productInfoProvider, ITradingAccountInfo tradingAccountInfo)
		{
			_userMachineIdProvider = userMachineIdProvider;
			_productInfoProvider = productInfoProvider;
			_tradingAccountInfo = tradingAccountInfo;
		}



		public string GetUri(string queryString)
		{
			var ub = new UriBuilder("client-stats.example")
			{
				Port = 443,
				Scheme = "https",
				Query = GetDefaultQuery().AddQuery(queryString).ToString()
			};

			return ub.ToString();
		}

		private QueryStringBuilder GetDefaultQuery()
		{
			_queryStringBuilder = new QueryStringBuilder();
			_queryStringBuilder
				.Add("id", _userMachineIdProvider.Id)
				.Add("a", _productInfoProvider.ApplicationName)
				.Add("b", _productInfoProvider.BrokerName)
				.Add("ac", (_tradingAccountInfo.Type == EnvironmentType.Demo) ? "d" : "l");
			return _queryStringBuilder;
		}
	}
}
