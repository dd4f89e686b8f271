/*
 * Sign of a profit value. Positive is zero and therefore the default.
 */
namespace Common.Domain.Trading.Positions
{
    public enum ProfitSign
    {
        Positive = 0,
        Negative = 1,
        Zero = 2
    }
}
