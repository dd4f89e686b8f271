/*
 * A value source whose value is the account equity read from the calculated-info provider, and it
 * may be null.
 */
using Common.Domain.Account;
using Common.Domain.ValueSources;

namespace Common.ViewModels.Profit
{
	public partial class EquityValueSource : ValueSourcePerDependency<decimal?>
	{
		private readonly IAccountCalculatedInfoProvider _accountCalculatedInfoProvider;

		protected override decimal? CalculateValue()
		{
			return _accountCalculatedInfoProvider.Equity;
		}
	}
}
