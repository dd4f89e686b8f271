/*
 * Collects three injected services (the trading account info repository, the server communicator
 * and the server date-time repository) and hands them out as ready-status providers through one
 * shared instance.
 */
using System.Collections.Generic;
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Time;
using Core.Container.Attributes;

namespace Mobile.Infrastructure
{
	[Export(InstanceKind.Single, typeof (IReadyMonitorProvider))]
	public class MobileReadyMonitorProvider : IReadyMonitorProvider
	{
		private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
		private readonly IServerCommunicator _serverCommunicator;
		private readonly IServerDateTimeRepository _serverDateTimeRepository;

		public MobileReadyMonitorProvider(ITradingAccountInfoRepository tradingAccountInfoRepository,
			IServerCommunicator serverCommunicator,
			IServerDateTimeRepository serverDateTimeRepository)
		{
			_tradingAccountInfoRepository = tradingAccountInfoRepository;
			_serverCommunicator = serverCommunicator;
			_serverDateTimeRepository = serverDateTimeRepository;
		}

		/// <summary>
		/// As an iterator it runs only when enumerated, and each enumeration yields the same three
		/// instances in this fixed order.
		/// </summary>
		public IEnumerable<IReadyStatusProvider> GetReadyMonitors()
		{
			yield return _tradingAccountInfoRepository;
			yield return _serverCommunicator;
			yield return _serverDateTimeRepository;
		}
	}
}
