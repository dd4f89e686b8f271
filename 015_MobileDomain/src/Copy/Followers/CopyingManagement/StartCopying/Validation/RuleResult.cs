/*
 * The outcome of one rule; Unknown is the enum's default zero value.
 */
namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation
{
	public enum RuleResult
	{
		Unknown,
		Valid,
		Error,
		Warning,
	}
}
