/*
 * Keeps a cached set of account figures (equity, margin used, free margin, active bonus, margin
 * level, net and gross profit, cash equity and the withdrawable amount) and recomputes them
 * together. Profit changes, margin changes, account info updates and readiness changes all lead
 * into one recalculation. That recalculation reads the account info repository, the profit monitor
 * and the margin monitor, and passes the intermediate values to the margin calculation service. It
 * raises Updated only when a compared figure has moved. The subscriptions made in the constructor
 * stay live until Dispose removes them.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Common.Domain.Account;
using Common.Domain.Equality;
using Common.Domain.Listeners;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading.Positions;
using static Core.Container.Attributes.InstanceKind;

namespace Common.Infrastructure.Server.Repositories
{
	[Export(InstanceKind.Single, typeof(IAccountCalculatedInfoProvider))]
	public class AccountCalculatedInfoProvider : IAccountCalculatedInfoProvider, IDisposable, IUpdatedEventListener
	{
		private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
		private readonly IMarginCalculationService _marginCalculationService;
		private readonly IMarginMonitor _marginMonitor;
		private readonly IPositionProfitMonitor _positionProfitMonitor;

		public AccountCalculatedInfoProvider(ITradingAccountInfoRepository tradingAccountInfoRepository,
			IMarginCalculationService marginCalculationService, IMarginMonitor marginMonitor,
			IPositionProfitMonitor positionProfitMonitor)
		{
			_tradingAccountInfoRepository = tradingAccountInfoRepository;
			_marginCalculationService = marginCalculationService;
			_marginMonitor = marginMonitor;
			_positionProfitMonitor = positionProfitMonitor;
			_positionProfitMonitor.Changed += InvalidateInfo;
			_tradingAccountInfoRepository.IsReadyChanged += InvalidateInfo;
			_tradingAccountInfoRepository.TradingAccountInfo.UpdatedEvent.AddListener(this);
			_marginMonitor.MarginChanged += InvalidateInfo;
			
			// The first calculation runs only if the account info is already ready. Otherwise the
			// IsReadyChanged subscription triggers it later, and until then every figure keeps its
			// default of zero or null.
			if (_tradingAccountInfoRepository.IsReady)
				StartupPerformanceService.Instance.Measure(InvalidateInfo);
		}

		public event Action Updated;

		public decimal Equity { get; private set; }

		public decimal MarginUsed { get; private set; }

		public decimal FreeMargin { get; private set; }

		public decimal ActiveBonus { get; private set; }

		public decimal? MarginLevel { get; private set; }

		public decimal NetProfit { get; private set; }

		public decimal GrossProfit { get; private set; }

		public decimal CashEquity { get; private set; }

		public decimal AvailableForWithdrawal { get; private set; }

		/// <summary>
		/// Called through IUpdatedEventListener when the trading account info object reports an
		/// update, and it follows the same recalculation path as the subscribed events.
		/// </summary>
		public void OnUpdated()
		{
			InvalidateInfo();
		}

		private void InvalidateInfo()
		{
			RecalculateValues();
		}

		private void RecalculateValues()
		{
			// These values are taken before recomputing and compared afterwards, so that Updated
			// fires only when a value has actually changed.
			var oldEquity = Equity;
			var oldMargin = MarginUsed;
			var oldFreeMargin = FreeMargin;
			var oldActiveBonus = ActiveBonus;
			var oldMarginLevel = MarginLevel;
			var oldNetProfit = NetProfit;
			var oldGrossProfit = GrossProfit;
			var oldAvailableForWithdrawal = AvailableForWithdrawal;

			var info = _tradingAccountInfoRepository.TradingAccountInfo;

			GrossProfit = _positionProfitMonitor.GetTotalGrossProfit();
			NetProfit = _positionProfitMonitor.GetTotalNetProfit();

			var balance = info.Balance;
			// A missing bonus from either source counts as zero. For example, a broker bonus of
			// 100 and a null partner bonus give a total of 100.
			var totalBonus = (info.BonusFromBroker ?? 0) + (info.BonusFromPartner ?? 0);
			// Active bonus and equity are derived from cash equity, so these steps must run after
			// the profit reads above.
			CashEquity = balance + NetProfit;

			ActiveBonus = _marginCalculationService.CalculateActiveBonus(CashEquity, totalBonus);
			Equity = _marginCalculationService.CalculateEquity(CashEquity, ActiveBonus);

			MarginUsed = _marginMonitor.GetTotalMargin();
			// The margin level works from its own equity, built from net profit without closing
			// commissions, and not from the Equity property set above.
			MarginLevel = CalculateMarginLevel(balance, _positionProfitMonitor.GetTotalNetProfitWithoutClosingCommissions(), totalBonus, MarginUsed);
			FreeMargin = _marginCalculationService.CalculateFreeMargin(Equity, MarginUsed);

			// The withdrawable amount leaves out the bonus. With cash equity 1000 and margin used
			// 300 it is 700, and it goes negative when margin used exceeds cash equity.
			AvailableForWithdrawal = CashEquity - MarginUsed;

			if (oldEquity != Equity || oldMargin != MarginUsed || oldFreeMargin != FreeMargin || oldActiveBonus != ActiveBonus || oldMarginLevel != MarginLevel ||
				oldNetProfit != NetProfit || oldGrossProfit != GrossProfit || oldAvailableForWithdrawal != AvailableForWithdrawal)
				Updated.Raise();
		}

		/// <summary>
		/// Repeats the cash equity, active bonus and equity chain using the given profit figure.
		/// The margin calculation service then turns equity and margin into a level, which may be
		/// null.
		/// </summary>
		private decimal? CalculateMarginLevel(decimal balance, decimal netProfitWithoutClosingCommissions, decimal totalBonus, decimal margin)
		{
			var cashEquity = balance + netProfitWithoutClosingCommissions;
			var activeBonus = _marginCalculationService.CalculateActiveBonus(cashEquity, totalBonus);
			var equity = _marginCalculationService.CalculateEquity(cashEquity, activeBonus);
			return _marginCalculationService.CalculateMarginLevel(equity, margin);
		}

		/// <summary>
		/// Removes the four subscriptions taken in the constructor, after which no change triggers
		/// a recalculation.
		/// </summary>
		public void Dispose()
		{
			_positionProfitMonitor.Changed -= InvalidateInfo;
			_tradingAccountInfoRepository.IsReadyChanged -= InvalidateInfo;
			_tradingAccountInfoRepository.TradingAccountInfo.UpdatedEvent.RemoveListener(this);
			_marginMonitor.MarginChanged -= InvalidateInfo;
		}
	}
}
