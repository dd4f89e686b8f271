/*
 * Pairs a success flag with an untyped response object.
 */
namespace Common.Domain.Connection
{
    public interface IResultWithResponse
    {
        bool Succeed { get; }

        object Response { get; }
    }
}
