namespace Common.Domain.Trading.Positions
{
    public static class ProfitSignExtensions
    {
        /// <summary>
        /// Positive above zero, Negative below it, Zero at zero.
        /// </summary>
        public static ProfitSign ToProfitSign(this decimal profit)
        {
            if (profit > 0)
            {
                return ProfitSign.Positive;
            }

            return profit < 0 ? ProfitSign.Negative : ProfitSign.Zero;
        }
    }
}
