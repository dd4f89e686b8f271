/*
 * Pairs a PromiseResult success flag with the requested entity of type T.
 */
using Common.Domain.Promises;

namespace Common.Domain.Trade
{
    public class GetEntityResult<T> : PromiseResult
    {
        public T Entity { get; }

        public GetEntityResult(bool succeed, T entity)
            : base(succeed)
        {
            Entity = entity;
        }
    }
}
