namespace Mobile.Infrastructure.PromptReview
{
	/// <summary>
	/// Asks the user for a store review when the conditions are met.
	/// </summary>
	public interface IPromptReviewDaemon
	{
	}
}
