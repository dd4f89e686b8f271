using Common.Domain.Trade;

namespace Common.Domain.Deals
{
    /// <summary>
    /// Gets a deal by its id.
    /// </summary>
    public interface IDealByIdService<TDeal> : IDomainEntityByIdService<TDeal>
    {
    }
}
