namespace Mobile.Domain.Context
{
	/// <summary>
	/// Holds the comment text of an order being created.
	/// </summary>
	public interface ICommentContext : IContext<string>
	{
	}
}
