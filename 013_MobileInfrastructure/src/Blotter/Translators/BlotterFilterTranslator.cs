using System.Collections.Generic;
using System.Linq;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Account;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Filter;
using Mobile.Domain.Extensions;
using Mobile.Protobuf.Blotter;
using Common.Domain.Application.Configuration;

namespace Mobile.Infrastructure.Blotter.Translators
{
	[Export(InstanceKind.Single, typeof(IBlotterFilterTranslator))]
	public class BlotterFilterTranslator : IBlotterFilterTranslator
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BlotterFilterTranslator));

		/// <summary>
		/// Domain item types forced into the exclusion list when copy trading is disabled in the
		/// build; GetExcludedItemTypes adds all 17 in one call.
		/// </summary>
		public static readonly BlotterItemType[] CopyItemTypes = new BlotterItemType[]
		{
			BlotterItemType.LeaderPublished,
			BlotterItemType.LeaderStopOut,
			BlotterItemType.CopyOrderTakeProfitTargetReached,
			BlotterItemType.CopyOrderTakeProfitTargetNotReached,
			BlotterItemType.CopyOrderStopLossTargetNotReached,
			BlotterItemType.CopyOrderStopLossTargetReached,
			BlotterItemType.CopyOrderTakeProfitRangeReached,
			BlotterItemType.CopyOrderStopLossRangeReached,
			BlotterItemType.CopyOrderTakeProfitPriceOutsideOfTargetRange,
			BlotterItemType.CopyOrderStopLossPriceOutsideOfTargetRange,
			BlotterItemType.CopyOrderTakeProfitPriceOutsideOfUserTarget,
			BlotterItemType.CopyOrderStopLossPriceOutsideOfUserTarget,
			BlotterItemType.CopiedTradeClosed,
			BlotterItemType.OrderWasNotPlaced,
			BlotterItemType.OpenTradeWasNotClosed,
			BlotterItemType.OpenTradeWasPartiallyClosed,
			BlotterItemType.PositionOpened,
		};

		private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;
		private readonly IBlotterTranslatorsMap _translatorsMap;
		private readonly IBuildConfiguration _buildConfiguration;

		public BlotterFilterTranslator(ILoginableLinkedAccountRepository loginableLinkedAccountRepository, IBlotterTranslatorsMap translatorsMap, IBuildConfiguration buildConfiguration)
		{
			_loginableLinkedAccountRepository = loginableLinkedAccountRepository;
			_translatorsMap = translatorsMap;
			_buildConfiguration = buildConfiguration;
		}

		public IBlotterFilter ToDomain(ProtoBlotterFilter protoFilter)
		{
			// A null filter is treated as an empty one, so the lists below are read from a new
			// instance instead of throwing.
			protoFilter = protoFilter ?? new ProtoBlotterFilter();

			var excludedItemTypes = GetExcludedItemTypes(protoFilter);

			// Only logins that match an account in the repository survive, so a login the
			// repository doesn't know is dropped. A null list gives an empty array.
			var traderLoginsBlackList = _loginableLinkedAccountRepository.Accounts.Where(a => protoFilter.TraderLoginsBlackList != null
			                                                                                  && protoFilter.TraderLoginsBlackList.Contains(a.TraderLogin)).ToArray();
			var traderLoginsWhiteList = _loginableLinkedAccountRepository.Accounts.Where(a => protoFilter.TraderLoginsWhiteList != null
			                                                                                  && protoFilter.TraderLoginsWhiteList.Contains(a.TraderLogin)).ToArray();

			var filter = new BlotterFilter(
				excludedItemTypes,
				traderLoginsWhiteList,
				traderLoginsBlackList,
				protoFilter.TradingCentralSymbols,
				protoFilter.AutochartistSymbols,
				protoFilter.Assets);

			_logger.Info($"Translated domain filter: {filter.FormatForLogs()}");

			return filter;
		}

		/// <summary>
		/// The list starts with what the client excluded, and forced exclusions are appended at its
		/// end, which is why Skip(originCount) yields exactly the added ones. Example: the client
		/// excludes 2 types, neither of them a copy type, and copy is disabled, so 17 are appended
		/// and the warning lists those 17.
		/// </summary>
		private List<BlotterItemType> GetExcludedItemTypes(ProtoBlotterFilter protoFilter)
		{
			var excludedItemTypes = _translatorsMap.ToDomainTypes(protoFilter.ExcludedTypes).ToList();
			var originCount = excludedItemTypes.Count;

			ExcludeIfNeeded(excludedItemTypes, !_buildConfiguration.IsCopyEnabled, CopyItemTypes);
			ExcludeIfNeeded(excludedItemTypes, !_buildConfiguration.ShowTradingCentral, BlotterItemType.CopiedTradeTradingCentralMessage);
			ExcludeIfNeeded(excludedItemTypes, !_buildConfiguration.ShowAutochartists, BlotterItemType.LeaderTradeAutochartistMessage);

			if (excludedItemTypes.Count > originCount)
			{
				_logger.Warn($"Forcibly excluded blotter item types:{System.Environment.NewLine}"
				             + $"{excludedItemTypes.Skip(originCount).JoinToString(System.Environment.NewLine)}");
			}

			return excludedItemTypes;
		}

		public ProtoBlotterFilter ToProto(IBlotterFilter domainFilter)
		{
			_logger.Info($"Original domain filter: {domainFilter.FormatForLogs()}");

			// A domain type may be claimed by several translators, so the proto list can be longer
			// than the domain one; types with no translator are left out.
			var filterTypes = _translatorsMap.ToProtoTypes(domainFilter.ExcludedTypes);

			var protoFilter = new ProtoBlotterFilter();
			protoFilter.ExcludedTypes.AddRange(filterTypes);
			// The login lists are assigned as new arrays, while symbols and assets are appended to
			// the fields of the fresh message.
			protoFilter.TraderLoginsWhiteList = domainFilter.EnabledAccounts.Select(a => a.TraderLogin).ToArray();
			protoFilter.TraderLoginsBlackList = domainFilter.DisabledAccounts.Select(a => a.TraderLogin).ToArray();
			protoFilter.AutochartistSymbols.AddRange(domainFilter.AutochartistAliases);
			protoFilter.TradingCentralSymbols.AddRange(domainFilter.TradingCentralAliases);
			protoFilter.Assets.AddRange(domainFilter.AssetNames);

			return protoFilter;
		}

		/// <summary>
		/// Adds each given type only when the criterion is true and the type isn't already listed,
		/// so the growth in count that GetExcludedItemTypes checks counts only new types.
		/// </summary>
		private static void ExcludeIfNeeded(ICollection<BlotterItemType> excludedItemTypes, bool excludeCriteria, params BlotterItemType[] blotterItemTypes)
		{
			if (!excludeCriteria)
			{
				return;
			}

			foreach (var blotterItemType in blotterItemTypes)
			{
				if (excludedItemTypes.Contains(blotterItemType))
				{
					continue;
				}

				excludedItemTypes.Add(blotterItemType);
			}
		}
	}
}
