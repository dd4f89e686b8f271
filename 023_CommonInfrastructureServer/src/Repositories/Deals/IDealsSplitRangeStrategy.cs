namespace Common.Infrastructure.Server.Repositories.Deals
{
    /// <summary>
    /// How the deal history is split into ranges when it is loaded.
    /// </summary>
    public interface IDealsSplitRangeStrategy : Common.Infrastructure.Server.SplitRangeRequester.ISplitRangeStrategy
    {
    }
}
