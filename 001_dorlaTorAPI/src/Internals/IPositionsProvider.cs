/*
 * Single accessor handing out the Positions collection.
 */
namespace dorlaTor.API.Internals
{
    public interface IPositionsProvider
    {
        Positions GetPositions();
    }
}
