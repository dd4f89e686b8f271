/*
 * Carries one read-only dollar profit amount set at construction.
 */
namespace Mobile.Domain.PromptReview
{
	public class PromptReviewParameters
	{
		public PromptReviewParameters(decimal profitInUsd)
		{
			ProfitInUsd = profitInUsd;
		}

		public decimal ProfitInUsd { get; }
	}
}
