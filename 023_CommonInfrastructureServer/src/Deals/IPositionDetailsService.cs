/*
 * Returns a server request object for one position id, and the out type parameter allows
 * covariance.
 */
using Common.Infrastructure.Server.Services;

namespace Common.Infrastructure.Server.Deals
{
    public interface IPositionDetailsService<out TPositionDetails>
    {
        IServerRequestWithResult<TPositionDetails> GetPositionDetails(long positionId);
    }
}
