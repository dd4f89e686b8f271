/*
 * Builds the margin-level options for alerts from the provider's default list, with the account's
 * stop-out level merged in. Each level is tagged with a hint when it matches the stop-out or
 * restricted level. DefaultLevelsChanged is raised on every trading account update so callers can
 * rebuild the list, and Dispose detaches that handler.
 */
namespace Common.ViewModels.EmailAlerts.MarginCallAlerts
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Common.Domain.Account;

	using Core.Container.Attributes;
	using Core.Framework.Extension.Extensions;

	using Mobile.LocalizedStrings;

	[Export(InstanceKind.Single, typeof(IMarginLevelsFactory))]
	public class MarginLevelsFactory : IMarginLevelsFactory
	{
		private readonly IDefaultMarginLevelsProvider _defaultMarginLevelsProvider;
		private readonly ITradingAccountInfo _tradingAccountInfo;
		public event Action? DefaultLevelsChanged;

		public MarginLevelsFactory(ITradingAccountInfo tradingAccountInfo, IDefaultMarginLevelsProvider defaultMarginLevelsProvider)
		{
			_defaultMarginLevelsProvider = defaultMarginLevelsProvider;
			_tradingAccountInfo = tradingAccountInfo;
			_tradingAccountInfo.Updated += OnTradingAccountInfoUpdated;
		}

		private void OnTradingAccountInfoUpdated() => DefaultLevelsChanged.Raise();

		public MarginLevel Create(decimal level)
		{
			string? hint = null;
			// The stop-out check comes first, so a level equal to both stop-out and restricted
			// gets the stop-out hint; all other levels get no hint.
			if (level == _tradingAccountInfo.MarginStopoutLevel)
				hint = MobileStrings.EmailAlert_SmartStopOut;
			else if (level == _defaultMarginLevelsProvider.RestrictedMarginLevel)
				hint = MobileStrings.MarginCallAlerts_TradingRestricted;

			return new MarginLevel(level, hint);
		}

		public MarginLevel[] CreateDefault() => GetAllMarginLevels().Select(Create).ToArray();

		private IEnumerable<decimal> GetAllMarginLevels()
		{
			decimal marginStopoutLevel = _tradingAccountInfo.MarginStopoutLevel;
			// A zero stop-out level leaves the defaults unchanged. Otherwise the level is added,
			// the list is sorted descending and deduplicated, so 75 lands between 80 and 70, and
			// 50 appears only once.
			return marginStopoutLevel == 0
				? _defaultMarginLevelsProvider.DefaultMarginLevels : _defaultMarginLevelsProvider
					.DefaultMarginLevels.Concat(new[] { marginStopoutLevel })
					.OrderByDescending(level => level)
					.Distinct();
		}

		public void Dispose()
		{
			_tradingAccountInfo.Updated -= OnTradingAccountInfoUpdated;
		}
	}
}
