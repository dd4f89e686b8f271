/*
 * Ties the equity value to the account's calculated info: every Updated event invalidates the held
 * value. Dispose detaches the handler before the base cleanup, so the provider's event no longer
 * keeps this instance alive or calls into it.
 */
using Common.Domain.Account;
using Core.Framework.Extension.Threading;

namespace Common.ViewModels.Profit
{
	public partial class EquityValueSource
	{
		/// <summary>
		/// Recalculates on every update of the account's calculated values.
		/// </summary>
		public EquityValueSource(IAccountCalculatedInfoProvider accountCalculatedInfoProvider) : base(ThreadKind.UI)
		{
			_accountCalculatedInfoProvider = accountCalculatedInfoProvider;
			_accountCalculatedInfoProvider.Updated += OnAccountCalculatedInfoUpdated;
		}

		private void OnAccountCalculatedInfoUpdated()
		{
			Invalidate();
		}

		public override void Dispose()
		{
			_accountCalculatedInfoProvider.Updated -= OnAccountCalculatedInfoUpdated;
			base.Dispose();
		}
	}
}
