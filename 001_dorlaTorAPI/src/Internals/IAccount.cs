namespace dorlaTor.API.Internals
{
    /// <summary>
    /// The trading account an algorithm runs against.
    /// </summary>
    public interface IAccount
    {
    }
}
