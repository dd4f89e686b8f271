/*
 * Presents the swap, commission breakdown, and gross and net profit of a set of deals as non-null
 * strings. It also gives the deposit asset's display name as a value source, and it is disposable.
 */
using System;
using Common.ViewModels.ValueSources;
using JetBrains.Annotations;

namespace Common.ViewModels.Positions
{
	public interface IProfitViewModel : IDisposable
	{
		[NotNull]
		string Swap { get; }
		[NotNull]
		string TotalCommission { get; }
		[NotNull]
		string GrossProfit { get; }
		[NotNull]
		string NetProfit { get; }
		[NotNull]
		string BrokerCommission { get; }
		[NotNull]
		string FollowerCommission { get; }
		[NotNull]
		string PartnerCommission { get; }
		
		[NotNull]
		IValueSourceViewModel<string> DepositAssetDisplayName { get; }
	}
}
