/*
 * Decides whether quick trade is allowed, enabled and able to use protection for the current
 * trading account. The enabled preference persists in a memento, but it only counts while the
 * account is not limited-risk. Protection depends on the build's broker flag and on the account's
 * dealing-desk status. On every account update all three change events are re-raised, because each
 * of the three values reads account data.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Application.Configuration.Elronex;
using Common.Domain.Equality;
using Common.Domain.Listeners;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Services.QuickTrade
{
	[Export(InstanceKind.Single,
		typeof(IQuickTradeService))]
	public class QuickTradeService : IQuickTradeService, IUpdatedEventListener
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("QuickTradeService");

		public event Action IsQuickTradeModeEnabledChanged;
		public event Action IsQuickTradeModeAllowedChanged;
		public event Action IsQuickTradeProtectionAllowedChanged;

		private readonly IElronexBuildConfiguration _buildConfiguration;
		private readonly QuickTradeServiceMemento _quickTradeServiceMemento;
		private readonly ITradingAccountInfo _tradingAccountInfo;

		public QuickTradeService(
			QuickTradeServiceMemento quickTradeServiceMemento,
			ITradingAccountInfo tradingAccountInfo,
			IElronexBuildConfiguration buildConfiguration)
		{
			_quickTradeServiceMemento = quickTradeServiceMemento;
			_tradingAccountInfo = tradingAccountInfo;
			_buildConfiguration = buildConfiguration;

			_logger.Info($"CTXM-7664 QuickTrade enabled: {IsQuickTradeEnabled}; allowed: {IsQuickTradeModeAllowed}; " +
						 $"enabled in memento: {_quickTradeServiceMemento.QuickTradeModeEnabled};");

			// Paired with RemoveListener in Dispose.
			_tradingAccountInfo.UpdatedEvent.AddListener(this, true);
		}

		public bool IsQuickTradeEnabled
		{
			// Example: a stored true on a limited-risk account reads as false. The stored
			// preference is kept and applies again once the account stops being limited-risk.
			get => _quickTradeServiceMemento.QuickTradeModeEnabled && IsQuickTradeModeAllowed;
			set
			{
				// Enabling on a limited-risk account throws, while disabling is always accepted.
				// The event is raised even when the value is unchanged.
				if (!IsQuickTradeModeAllowed && value)
					throw new InvalidOperationException();

				_quickTradeServiceMemento.QuickTradeModeEnabled = value;
				IsQuickTradeModeEnabledChanged.Raise();
			}
		}

		public bool IsQuickTradeModeAllowed => !_tradingAccountInfo.IsLimitedRisk;

		/// <summary>
		/// Protection is blocked only for a dealing-desk account in a Elronex broker build.
		/// </summary>
		public bool IsQuickTradeProtectionAllowed =>
			!_buildConfiguration.IsElronexBroker || !_tradingAccountInfo.IsDealingDesk;

		/// <summary>
		/// Raises all three events without checking whether any value actually changed.
		/// </summary>
		public void OnUpdated()
		{
			IsQuickTradeModeAllowedChanged.Raise();
			IsQuickTradeModeEnabledChanged.Raise();
			IsQuickTradeProtectionAllowedChanged.Raise();
		}

		public void Dispose() => _tradingAccountInfo.UpdatedEvent.RemoveListener(this);
	}
}
