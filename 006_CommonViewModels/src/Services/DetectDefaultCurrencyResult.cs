/*
 * Promise result that carries the detected currency alongside the base success flag.
 */
using Common.Domain.Promises;

namespace Common.ViewModels.Services
{
	public class DetectDefaultCurrencyResult : PromiseResult
	{
		public DetectDefaultCurrencyResult(bool succeed, string currency) : base(succeed)
		{
			Currency = currency;
		}

		public string Currency { get; }
	}
}
